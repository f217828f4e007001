/*
 * Checks the Foxpro znotes table for bad data. It first scans every row for key values that cannot
 * be read, out-of-range dates, empty required values and out-of-range priorities, then runs a
 * grouped query for repeated ids, then three join queries for notes whose account has no parent in
 * pname, sname or nacnt. Each check runs only if DoCheckRule allows its rule type and the needed
 * columns exist, so a table that lacks a column just skips the matching test. Every finding goes
 * to HealthCheckerFeedback as a table error or warning, and each section's timing is bracketed by
 * LogStartTime and LogEndTime with matching keys. The row scan and each later query first test
 * Result.ProcessCancelled, so a cancel stops work between steps.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every znotes check for one company database and brackets them with LogPhaseStart
        /// and LogPhaseEnd; if the table does not exist, only those two calls happen.
        /// </summary>
        private void ValidateTable_znotes()
        {
            HealthCheckerFeedback.LogPhaseStart("Table znotes", "znotes", "Notes");

            if (Database.DoesTableExist("znotes"))
            {
                // Fields Information
                string[] FieldNames = Database.GetAllFieldNames("znotes", "");

                // Columns whose raw value is read as text only to see whether the provider can
                // read it at all; these are added only when the INVALID_VALUE rule is on.
                List<string> KeyFields       = new List<string>();
                // Each entry pairs a reader ordinal with a column name; the ordinal is the array
                // index plus one because the scan query puts the recno column first, so a
                // datecreated at index 3 of FieldNames is read at ordinal 4.
                List<KeyValuePair<int,string>> DateFields = new List<KeyValuePair<int, string>>();

                // Key columns are added only when the table has them, so the readability probe
                // never asks the reader for a column that is not there.
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE))
                    if (FieldNames.Contains("id")) KeyFields.Add("id");

                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_VALUE))
                    if (FieldNames.Contains("zn_priority")) KeyFields.Add("zn_priority");

                // Each date column is added on its own and only when present, so a table without
                // sq_amdate loses just that one date test.
                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_DATE))
                    if (FieldNames.Contains("datecreated")) DateFields.Add(new KeyValuePair<int,string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_DATE))
                    if (FieldNames.Contains("datemodified")) DateFields.Add(new KeyValuePair<int,string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_DATE))
                    if (FieldNames.Contains("sq_date")) DateFields.Add(new KeyValuePair<int,string>(FieldNames.GetArrayIndex("sq_date") + 1, "sq_date"));

                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_DATE))
                    if (FieldNames.Contains("sq_amdate")) DateFields.Add(new KeyValuePair<int,string>(FieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_DATE))
                    if (FieldNames.Contains("zn_actdate")) DateFields.Add(new KeyValuePair<int,string>(FieldNames.GetArrayIndex("zn_actdate") + 1, "zn_actdate"));

                if (DoCheckRule(HealthCheckerRuleTypes.INVALID_DATE))
                    if (FieldNames.Contains("zn_compdte")) DateFields.Add(new KeyValuePair<int,string>(FieldNames.GetArrayIndex("zn_compdte") + 1, "zn_compdte"));

                // Unlike the two lists above, required fields are gathered without a rule check;
                // each switch branch below tests its own rule type (EMPTY_VALUE, or MIN_VALUE and
                // MAX_VALUE for zn_priority) on every row.
                List<KeyValuePair<int, string>> RequiredFields = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id")) RequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));

                if (FieldNames.Contains("datecreated")) RequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (FieldNames.Contains("datemodified")) RequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (FieldNames.Contains("state")) RequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));

                if (FieldNames.Contains("zn_priority")) RequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("zn_priority") + 1, "zn_priority"));

                // The row scan is skipped entirely when none of the three lists found a column, so
                // the whole table is not read for nothing.
                if (KeyFields.Count > 0 || DateFields.Count > 0 || RequiredFields.Count > 0)
                {
                    // ********************************  Invalid Values  ************************************
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,Summary,Invalid values");

                    // RecNo() comes first in the select list, which is why every ordinal stored
                    // above is shifted by one.
                    OleDbDataReader DataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM znotes", "znotes", "");

                    // A null reader means the query could not be opened; the scan is then skipped
                    // but its end time is still logged.
                    if (DataReader != null)
                    {
                        // RecordsProcessed drives the batch progress messages. IsFirst stays true
                        // until the first finding that uses it and is then passed as false to
                        // every later call that takes it in this scan.
                        int RecordsProcessed = 0;
                        bool IsFirst = true;
                        int BatchNumber = 0;
                        string StringTestValue = string.Empty;

                        // Cancellation is checked before each Read, so a cancel stops the scan
                        // after the current row and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
                        {
                            // Collects the key columns whose read raised InvalidOperationException
                            // on this row. The required-field checks below skip any column in this
                            // list, so one unreadable value is not reported twice. The list is
                            // rebuilt for every row.
                            List<string> KeyFieldIsReadable = new List<string>();

                            foreach (string KeyField in KeyFields)
                            {
                                try
                                {
                                    // The string is thrown away; converting the value is only a
                                    // probe that makes the provider throw when the stored value
                                    // cannot be read.
                                    StringTestValue = DataReader[KeyField].ToString();
                                }
                                catch (System.InvalidOperationException Exp)
                                {
                                    // The provider's decimal-value message is replaced by an
                                    // explanation about an oversized value; any other
                                    // InvalidOperationException message is passed through as the
                                    // reason.
                                    if (Exp.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("znotes", DataReader, "Cannot read value from 'znotes." + KeyField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", IsFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("znotes", DataReader, "Cannot read value from 'znotes." + KeyField + "'. Reason: " + Exp.Message + ".", "id", "Unique ID", IsFirst);

                                    KeyFieldIsReadable.Add(KeyField);
                                    IsFirst = false;
                                }
                                catch (System.Exception Exp)
                                {
                                    // Other exceptions are reported the same way, but the column
                                    // is not added to KeyFieldIsReadable, so the required-field
                                    // checks still try to read it.
                                    HealthCheckerFeedback.LogTableError("znotes", DataReader, "Cannot read value from 'znotes." + KeyField + "'. Reason: " + Exp.Message + ".", "id", "Unique ID", IsFirst);
                                    IsFirst = false;
                                }

                                // When the counter reaches 100000 it logs the next batch number
                                // and restarts from zero, so the messages read batch 1, batch 2
                                // and so on.
                                RecordsProcessed++;
                                if (RecordsProcessed == 100000)
                                {
                                    BatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNumber));
                                    RecordsProcessed = 0;
                                }
                            }

                            // Validate Dates
                            foreach (KeyValuePair<int, string> DateField in DateFields)
                            {                                
                                // Null dates are not judged here; a null required date is reported
                                // by the EMPTY_VALUE checks instead.
                                if (!DataReader.IsDBNull(DateField.Key))
                                {
                                    // Only years before 1899 are inspected: before 1753 is an
                                    // error, and 1753 to 1898 is a warning. For example 15/06/1700
                                    // gives an error, 15/06/1850 a warning and 01/01/1900 nothing.
                                    if (DataReader.GetDateTime(DateField.Key).Year < 1899)
                                    {
                                        DateTime TestDate = DataReader.GetDateTime(DateField.Key);

                                        // These date findings pass true as the first-flag rather
                                        // than IsFirst and leave IsFirst unchanged.
                                        if (TestDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("znotes", DataReader, "Invalid date '" + TestDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("znotes", DataReader, "Suspect date '" + TestDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row counts as completed only when the table has a state column
                            // whose text is exactly "2"; for such rows the empty-value findings
                            // below are downgraded from errors to warnings.
                            bool IsCompleted = (FieldNames.Contains("state") && DataReader["state"].ToString() == "2");

                            // Check invalid or missing values
                            foreach (KeyValuePair<int, string> RequiredField in RequiredFields)
                            {
                                // Skips columns whose value already failed to read on this row,
                                // since reading them again would fail the same way.
                                if (!KeyFieldIsReadable.Contains(RequiredField.Value))
                                {
                                    switch (RequiredField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY_VALUE))
                                            {
                                                // A null id always counts as empty. A zero id also
                                                // counts as empty, except in a pre-migration health
                                                // check, where only null is reported.
                                                if (DataReader.IsDBNull(RequiredField.Key) || (DataReader.GetDecimalSafe(RequiredField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // IsCompleted chooses a warning over an error;
                                                    // either way IsFirst then turns false so later
                                                    // findings are not marked first.
                                                    if (IsCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("znotes", DataReader, "Field 'znotes.id' value is empty but should have a value", "id", "Unique ID", IsFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("znotes", DataReader, "Field 'znotes.id' value is empty but should have a value", "id", "Unique ID", IsFirst);
                                                    IsFirst = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY_VALUE))
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // empty, the same as a null.
                                                if (DataReader.IsDBNull(RequiredField.Key) || (DataReader.GetDateTime(RequiredField.Key) == VariantBlankDate))
                                                {
                                                    if (IsCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("znotes", DataReader, "Field 'znotes.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("znotes", DataReader, "Field 'znotes.datecreated' value is empty but should have a value", "id", "Unique ID", IsFirst);
                                                    IsFirst = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY_VALUE))
                                            {
                                                if (DataReader.IsDBNull(RequiredField.Key) || (DataReader.GetDateTime(RequiredField.Key) == VariantBlankDate))
                                                {
                                                    if (IsCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("znotes", DataReader, "Field 'znotes.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("znotes", DataReader, "Field 'znotes.datemodified' value is empty but should have a value", "id", "Unique ID", IsFirst);
                                                    IsFirst = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EMPTY_VALUE))
                                            {
                                                // The state is read as a 16-bit integer, and zero
                                                // counts as missing, the same as null.
                                                if (DataReader.IsDBNull(RequiredField.Key) || (DataReader.GetInt16Safe(RequiredField.Key) == 0))
                                                {
                                                    if (IsCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("znotes", DataReader, "Field 'znotes.state' value is empty but should have a value", "id", "Unique ID", IsFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("znotes", DataReader, "Field 'znotes.state' value is empty but should have a value", "id", "Unique ID", IsFirst);
                                                    IsFirst = false;
                                                }
                                            }
                                            break;

                                        // zn_priority has no empty test; it is only checked
                                        // against the range 0 to 9. A stored zero passes both
                                        // bounds because each test requires Value != 0.
                                        case "zn_priority":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MIN_VALUE))
                                            {
                                                if (!DataReader.IsDBNull(RequiredField.Key))
                                                {
                                                    decimal  Value = DataReader.GetDecimalSafe(RequiredField.Key);
                                                    decimal MinValue = (decimal)0;

                                                    // For example a stored -3 is non-zero and less than
                                                    // 0, so it is reported; null values never reach this
                                                    // test.
                                                    if (Value != 0 && DataReader.FieldValueIsLess(RequiredField.Key, MinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("znotes", DataReader, string.Format("Field 'znotes.zn_priority' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", Value, MinValue), "id", "Unique ID", IsFirst);
                                                        IsFirst = false;
                                                    }
                                                }
                                            }

                                            // Out of bounds test
                                            if (DoCheckRule(HealthCheckerRuleTypes.MAX_VALUE))
                                            {
                                                if (!DataReader.IsDBNull(RequiredField.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(RequiredField.Key);
                                                    // Same pattern as the minimum test: a stored 12 is
                                                    // reported as greater than 9, while 9 and 0 are not.
                                                    decimal MaxValue = (decimal)9;

                                                    if (Value != 0 && DataReader.FieldValueIsGreater(RequiredField.Key, MaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("znotes", DataReader, string.Format("Field 'znotes.zn_priority' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", Value, MaxValue), "id", "Unique ID", IsFirst);
                                                        IsFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing here releases the scan reader before the duplicate and orphan
                        // queries open their own readers.
                        DataReader.Close();
                        DataReader = null;
                    }

                    // Logged whether or not the reader opened, pairing with the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,Summary,Invalid values");
                    // ********************************  Invalid Values  ************************************
                }

                // ********************************  Duplicates  ************************************
                if (DoCheckRule(HealthCheckerRuleTypes.UNIQUE_KEY))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,Summary,Duplicates");

                    // Duplicates are not looked for in a pre-migration check or when the table has
                    // no id column, but the start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, so a value
                        // stored three times yields a single error, not three.
                        string Sql = "SELECT id, count(*) FROM znotes GROUP BY id HAVING count(*) > 1";

                        OleDbDataReader DataReader = Database.GetDataReader(Sql, "znotes", "");

                        if (DataReader != null)
                        {
                            int RecordsProcessed = 0;

                            while (DataReader.Read())
                            {
                                // RecordsProcessed == 0 is true for the first row and again after
                                // every 100000 rows when the counter resets, so rows 1, 100001,
                                // 200001 and so on are flagged as first.
                                HealthCheckerFeedback.LogTableError("znotes", DataReader, "Duplicate values '" + DataReader.GetExpression( "id") + "' found in 'id'. This should be unique.", "id", "Unique ID", RecordsProcessed == 0);

                                RecordsProcessed++;
                                if (RecordsProcessed == 100000) 
                                    RecordsProcessed = 0;
                            }

                            DataReader.Close();
                            DataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,Summary,Duplicates");
                }
                // ********************************  Duplicates  ************************************

                // ********************************  Orphans  ***************************************
                if (DoCheckRule(HealthCheckerRuleTypes.ORPHANED_RECORDS))
                {
                    // pname - if (pn_account) exists then we can conduct an orphan check
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("zn_account") && FieldNames.Contains("zn_module"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's column list is fetched so the join runs only when pname has
                        // pn_account; otherwise only the timing entries are written.
                        string[] ParentFieldNames = Database.GetAllFieldNames("pname", "znotes");
                        if (ParentFieldNames.Contains("pn_account"))
                        {
                            // The left join takes notes with module "P", and IsNull on the parent
                            // key keeps only those whose first eight account characters match no
                            // pn_account. For example a "P" note with account "ABC00001XYZ" is
                            // checked against pn_account "ABC00001".
                            string Sql = "SELECT RecNo() as recno, child.* " +
                                         "FROM znotes child " +
                                         "LEFT OUTER JOIN pname parent on Substr(child.zn_account, 1, 8) == parent.pn_account and child.zn_module == \"P\" " +
                                         "where IsNull(parent.pn_account) and (Substr(child.zn_account, 1, 8) != \"\" or child.zn_module != \"\") and (child.zn_module == \"P\")";

                            OleDbDataReader DataReader = Database.GetDataReader(Sql, "znotes", "");

                            if (DataReader != null)
                            {
                                int RecordsProcessed = 0;
                                while (DataReader.Read())
                                {
                                    // Padding to 255 characters before taking the first eight
                                    // means a short or empty account string cannot make Substring
                                    // throw; ToKeyDisplayText then turns each key part into the
                                    // text shown in the message.
                                    HealthCheckerFeedback.LogTableError("znotes", DataReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + DataReader["zn_account"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|" + DataReader["zn_module"].ToKeyDisplayText() + "'", "id", "Unique ID", RecordsProcessed == 0);

                                    RecordsProcessed++;
                                    if (RecordsProcessed == 100000) 
                                        RecordsProcessed = 0;
                                }

                                DataReader.Close();
                                DataReader = null;
                            }
                        }
                        
                        // Ends the pname timing whether or not the parent column existed.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,pname,Orphans");
                    }
                    
                    // sname - if (sn_account) exists then we can conduct an orphan check
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("zn_account") && FieldNames.Contains("zn_module"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] ParentFieldNames = Database.GetAllFieldNames("sname", "znotes");
                        if (ParentFieldNames.Contains("sn_account"))
                        {
                            // Same shape as the pname query but for module "S", matching the first
                            // eight account characters against sn_account.
                            string Sql = "SELECT RecNo() as recno, child.* " +
                                         "FROM znotes child " +
                                         "LEFT OUTER JOIN sname parent on Substr(child.zn_account, 1, 8) == parent.sn_account and child.zn_module == \"S\" " +
                                         "where IsNull(parent.sn_account) and (Substr(child.zn_account, 1, 8) != \"\" or child.zn_module != \"\") and (child.zn_module == \"S\")";

                            OleDbDataReader DataReader = Database.GetDataReader(Sql, "znotes", "");

                            if (DataReader != null)
                            {
                                int RecordsProcessed = 0;
                                while (DataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("znotes", DataReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + DataReader["zn_account"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|" + DataReader["zn_module"].ToKeyDisplayText() + "'", "id", "Unique ID", RecordsProcessed == 0);

                                    RecordsProcessed++;
                                    if (RecordsProcessed == 100000) 
                                        RecordsProcessed = 0;
                                }

                                DataReader.Close();
                                DataReader = null;
                            }
                        }
                        
                        HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,sname,Orphans");
                    }
                    
                    // nacnt - if (na_acnt, na_cntr) exists then we can conduct an orphan check
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("zn_account") && FieldNames.Contains("zn_module"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] ParentFieldNames = Database.GetAllFieldNames("nacnt", "znotes");
                        // The nacnt parent has a two-part key, so both columns must exist before
                        // the join is tried.
                        if (ParentFieldNames.Contains("na_acnt") && ParentFieldNames.Contains("na_cntr"))
                        {
                            // Module "N" notes pack two keys into zn_account: characters 1 to 8
                            // must match na_acnt and characters 9 to 12 must match na_cntr, and a
                            // note is orphaned when no nacnt row matches both. For example account
                            // "NOMCODE1CC01" splits into "NOMCODE1" and "CC01".
                            string Sql = "SELECT RecNo() as recno, child.* " +
                                         "FROM znotes child " +
                                         "LEFT OUTER JOIN nacnt parent on Substr(child.zn_account, 1, 8) == parent.na_acnt and Substr(child.zn_account, 9, 4) == parent.na_cntr and child.zn_module == \"N\" " +
                                         "where IsNull(parent.na_acnt) and (Substr(child.zn_account, 1, 8) != \"\" or Substr(child.zn_account, 9, 4) != \"\" or child.zn_module != \"\") and (child.zn_module == \"N\")";

                            OleDbDataReader DataReader = Database.GetDataReader(Sql, "znotes", "");

                            if (DataReader != null)
                            {
                                int RecordsProcessed = 0;
                                while (DataReader.Read())
                                {
                                    // Substring(8, 4) is the zero-based form of
                                    // Substr(child.zn_account, 9, 4), so the message shows the
                                    // same two parts the join compared, separated by "|" and
                                    // followed by the module.
                                    HealthCheckerFeedback.LogTableError("znotes", DataReader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + DataReader["zn_account"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|" + DataReader["zn_account"].ToString().PadRight(255).Substring(8, 4).ToKeyDisplayText() + "|" + DataReader["zn_module"].ToKeyDisplayText() + "'", "id", "Unique ID", RecordsProcessed == 0);

                                    RecordsProcessed++;
                                    if (RecordsProcessed == 100000) 
                                        RecordsProcessed = 0;
                                }

                                DataReader.Close();
                                DataReader = null;
                            }
                        }
                        
                        HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,nacnt,Orphans");
                    }
                    
                    // Closes the overall orphan timing after all three parent checks, including
                    // any skipped for cancellation or missing columns.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,Orphans");
                }
                // ********************************  Orphans  ***************************************

            }

            // Reached on every path, so the phase opened by LogPhaseStart is closed even when
            // znotes does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
