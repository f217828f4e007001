/*
 * Checks the dmstrn table of a FoxPro company database, read through OLE DB, and reports bad
 * values and duplicate ids through HealthCheckerFeedback. ValidateTable_dmstrn first builds three
 * field lists from the column names the table really has, with some entries depending on which
 * checker rules are enabled. It then reads the table's rows in one pass. For each row it tries to
 * read the integer fields, looks for very old dates, and runs emptiness and range checks field by
 * field. A second query lists ids that occur more than once. Each stage is wrapped in matching
 * start and end logging calls that share the same key strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as one phase: it returns nothing and reports every finding only through
        /// HealthCheckerFeedback. Row-level issues are logged as errors or warnings, and the scan
        /// stops early when HealthCheckerFeedback.Result.ProcessCancelled becomes true.
        /// </summary>
        private void ValidateTable_dmstrn()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. That closing call
            // sits outside the table-exists test, so the phase is closed even when dmstrn is
            // absent and nothing else is logged.
            HealthCheckerFeedback.LogPhaseStart("Table dmstrn", "dmstrn", "Contract Transaction");
            if (true == Database.DoesTableExist("dmstrn"))
            {
                // The field list decides which checks can run at all. A column missing from an
                // older table layout is simply left out of every list below, rather than causing a
                // failed read later.
                string[] FieldNames = Database.GetAllFieldNames("dmstrn", "");

                // Names of fields whose values are read as text only to see whether the provider
                // can read them; a failed read is logged and the field is then skipped by the
                // per-field checks further down.
                List<string> Integer_Fields = new List<string>();
                if (true == DoCheckRule(HealthCheckerRuleTypes.integerobjectealuefields) && true == FieldNames.Contains("id"))
                    Integer_Fields.Add("id");
                if (true == DoCheckRule(HealthCheckerRuleTypes.integerobjectealuefields) && true == FieldNames.Contains("strnid"))
                    Integer_Fields.Add("strnid");
                if (true == DoCheckRule(HealthCheckerRuleTypes.integerobjectealuefields) && true == FieldNames.Contains("charge"))
                    Integer_Fields.Add("charge");
                if (true == DoCheckRule(HealthCheckerRuleTypes.integerobjectealuefields) && true == FieldNames.Contains("hours"))
                    Integer_Fields.Add("hours");
                if (true == DoCheckRule(HealthCheckerRuleTypes.integerobjectealuefields) && true == FieldNames.Contains("minutes"))
                    Integer_Fields.Add("minutes");
                if (true == DoCheckRule(HealthCheckerRuleTypes.integerobjectealuefields) && true == FieldNames.Contains("contid"))
                    Integer_Fields.Add("contid");
                if (true == DoCheckRule(HealthCheckerRuleTypes.integerobjectealuefields) && true == FieldNames.Contains("addcost"))
                    Integer_Fields.Add("addcost");

                // Pairs of (reader ordinal, field name) for date fields that get the old-date
                // check.
                List<KeyValuePair<int, string>> SmallDateTime_Field_Indexes = new List<KeyValuePair<int, string>>();
                // The ordinals are used against the reader from the RecNo() query below, whose
                // first column is recno. Each table field therefore sits one position after its
                // index in FieldNames. For example, a field at FieldNames index 2 is read at
                // reader ordinal 3.
                if (true == DoCheckRule(HealthCheckerRuleTypes.datetimevaluefields) && true == FieldNames.Contains("datecreated"))
                    SmallDateTime_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == DoCheckRule(HealthCheckerRuleTypes.datetimevaluefields) && true == FieldNames.Contains("datemodified"))
                    SmallDateTime_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == DoCheckRule(HealthCheckerRuleTypes.datetimevaluefields) && true == FieldNames.Contains("date"))
                    SmallDateTime_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("date") + 1, "date"));   // Add 1 cause index starts at 0, but we want it to start at 1

                // Despite its name, this list drives every per-field check in the switch below,
                // including the range checks on charge, hours, minutes and addcost. Its entries do
                // not depend on any rule; each switch case tests its own rule.
                List<KeyValuePair<int, string>> NotEmptyAndNotBlank_Field_Indexes = new List<KeyValuePair<int, string>>();
                if (true == FieldNames.Contains("id"))
                    NotEmptyAndNotBlank_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == FieldNames.Contains("datecreated"))
                    NotEmptyAndNotBlank_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == FieldNames.Contains("datemodified"))
                    NotEmptyAndNotBlank_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == FieldNames.Contains("state"))
                    NotEmptyAndNotBlank_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == FieldNames.Contains("charge"))
                    NotEmptyAndNotBlank_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("charge") + 1, "charge"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == FieldNames.Contains("hours"))
                    NotEmptyAndNotBlank_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("hours") + 1, "hours"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == FieldNames.Contains("minutes"))
                    NotEmptyAndNotBlank_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("minutes") + 1, "minutes"));   // Add 1 cause index starts at 0, but we want it to start at 1
                if (true == FieldNames.Contains("addcost"))
                    NotEmptyAndNotBlank_Field_Indexes.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("addcost") + 1, "addcost"));   // Add 1 cause index starts at 0, but we want it to start at 1

                // The row scan is skipped only when all three lists are empty. Because the third
                // list ignores the rules, the scan still runs whenever any of those columns exist,
                // even with the value rules turned off.
                if (Integer_Fields.Count > 0 || SmallDateTime_Field_Indexes.Count > 0 || NotEmptyAndNotBlank_Field_Indexes.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmstrn,Summary,Invalid values");
                    // RecNo() puts the physical record number in front of the table's columns,
                    // which is what shifts every field ordinal by one.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmstrn", "dmstrn", "");
                    // When the reader cannot be obtained, the whole value scan is skipped without
                    // logging anything, but the end-time marker below is still written.
                    if (null != dr)
                    {
                        // Counts integer-field reads, not rows. With all seven integer fields
                        // present, a batch message appears about every 14,286 rows (100000 / 7).
                        int progresscount = 0;
                        // Passed as the last argument to most row-level logging calls and set to
                        // false once a value problem has been logged for this scan.
                        bool recordok = true;
                        int batches = 0;
                        string TestValue = string.Empty;
                        // Cancellation is tested before Read, so a cancel stops the scan without
                        // fetching another row. The reader is still closed after the loop.
                        while (false == HealthCheckerFeedback.Result.ProcessCancelled && true == dr.Read())
                        {
                            // Collects the integer fields of this row whose read failed with
                            // InvalidOperationException, so the per-field checks don't read them
                            // again.
                            List<string> Error_Field_Names = new List<string>();
                            foreach (string fieldname in Integer_Fields)
                            {
                                try
                                {
                                    // The value is read only to test whether it can be read at
                                    // all; TestValue itself is not used afterwards.
                                    TestValue = dr[fieldname].ToString();
                                }
                                catch (System.InvalidOperationException e)
                                {
                                    // This provider message is turned into a plainer explanation:
                                    // the stored number doesn't fit the field. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, "Cannot read value from 'dmstrn." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", recordok);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, "Cannot read value from 'dmstrn." + fieldname + "'. Reason: " + e.Message + ".", "id", "Id", recordok);
                                    // Only this catch records the field name. A field that fails
                                    // with any other exception is logged but still goes through
                                    // its per-field check in the switch.
                                    Error_Field_Names.Add(fieldname);
                                    recordok = false;
                                }
                                catch (System.Exception e)
                                {
                                    // Catches read failures other than InvalidOperationException.
                                    // These are reported with the raw exception message.
                                    HealthCheckerFeedback.LogTableError("dmstrn", dr, "Cannot read value from 'dmstrn." + fieldname + "'. Reason: " + e.Message + ".", "id", "Id", recordok);
                                    recordok = false;
                                }

                                // Counted once per integer field read, whether or not the read
                                // succeeded.
                                progresscount++;
                                // Resetting to zero keeps the counter small. Batches keeps
                                // growing, so each message has a higher number than the one
                                // before.
                                if (progresscount == 100000)
                                {
                                    batches++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batches));
                                    progresscount = 0;
                                }
                            }

                            // Null dates are ignored here. Empty dates are handled by the
                            // emptiness checks further down.
                            foreach (KeyValuePair<int, string> field in SmallDateTime_Field_Indexes)
                            {
                                // Dates from 1899 onwards pass without comment. For example, 1950
                                // is fine, 1850 gives a warning and 1600 gives an error.
                                if (false == dr.IsDBNull(field.Key) && true == (dr.GetDateTime(field.Key).Year < 1899))
                                {
                                    DateTime DateToCheck = dr.GetDateTime(field.Key);
                                    // Years below 1753 are errors and years 1753–1898 are
                                    // warnings. These date calls pass true as the last argument
                                    // and leave recordok unchanged.
                                    if (DateToCheck.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, "Invalid date '" + DateToCheck.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, "Suspect date '" + DateToCheck.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads "2" is treated as posted. For posted rows
                            // the emptiness checks below log warnings instead of errors. Without a
                            // state column, no row counts as posted.
                            bool Posted = (true == FieldNames.Contains("state") && dr["state"].ToString() == "2") ? true : false;
                            foreach (KeyValuePair<int, string> field in NotEmptyAndNotBlank_Field_Indexes)
                            {
                                // A field whose integer read already failed for this row is
                                // skipped, because reading it again could throw.
                                if (false == Error_Field_Names.Contains(field.Value))
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.notemptyvaluefields))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, while a zero id is reported only outside
                                                // a pre-migration check. For example, id 0 in a
                                                // pre-migration run gives no message.
                                                if (true == dr.IsDBNull(field.Key) || dr.GetDecimalSafe(field.Key) == (decimal)0 && false == IsPreMigrationHealthCheck)
                                                {
                                                    if (Posted == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, "Field 'dmstrn." + field.Value + "' value is empty but should have a value", "id", "Id", recordok);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, "Field 'dmstrn." + field.Value + "' value is empty but should have a value", "id", "Id", recordok);
                                                    recordok = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.notemptyvaluefields))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a null date.
                                                if (true == dr.IsDBNull(field.Key) || dr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (Posted == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, "Field 'dmstrn." + field.Value + "' value is empty but should have a value", "id", "Id", recordok);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, "Field 'dmstrn." + field.Value + "' value is empty but should have a value", "id", "Id", recordok);
                                                    recordok = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.notemptyvaluefields))
                                            {
                                                if (true == dr.IsDBNull(field.Key) || dr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (Posted == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, "Field 'dmstrn." + field.Value + "' value is empty but should have a value", "id", "Id", recordok);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, "Field 'dmstrn." + field.Value + "' value is empty but should have a value", "id", "Id", recordok);
                                                    recordok = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.notemptyvaluefields))
                                            {
                                                // Both null and 0 count as an empty state. Because a
                                                // posted row has state "2", an empty state is always
                                                // logged as an error here, never as a warning.
                                                if (true == dr.IsDBNull(field.Key) || dr.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (Posted == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, "Field 'dmstrn." + field.Value + "' value is empty but should have a value", "id", "Id", recordok);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, "Field 'dmstrn." + field.Value + "' value is empty but should have a value", "id", "Id", recordok);
                                                    recordok = false;
                                                }
                                            }
                                            break;
                                        case "charge":
                                            // Lower and upper bounds are controlled by separate
                                            // rules, so either side can be checked alone.
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.lowerboundsvaluecheck))
                                            {
                                                if (false == dr.IsDBNull(field.Key))
                                                {
                                                    // Both charge bounds only give warnings, and both
                                                    // skip zero. For example, -150000 is reported as
                                                    // below -99999, while 0 is never reported.
                                                    decimal charge = dr.GetDecimalSafe(field.Key);
                                                    decimal MinCharge = new decimal(-99999);
        //Some databases have zero values, don't need to report a problem as it will not cause an error
                                                    if (charge != (decimal)0 && true == dr.FieldValueIsLess(field.Key, MinCharge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, string.Format("Field 'dmstrn.charge' value '{0}' is less than the expected minimum value '-99999' for this field", charge), "id", "Id", recordok);
                                                        recordok = false;
                                                    }
                                                }
                                            }
                                            // The upper bound is 999999. For example, a charge of
                                            // 1000000 gives a warning.
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.upperboundsvaluecheck))
                                            {
                                                if (false == dr.IsDBNull(field.Key))
                                                {
                                                    decimal charge = dr.GetDecimalSafe(field.Key);
                                                    decimal MaxCharge = new decimal(999999);
        //Some databases have zero values, don't need to report a problem as it will not cause an error
                                                    if (charge != (decimal)0 && true == dr.FieldValueIsGreater(field.Key, MaxCharge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, string.Format("Field 'dmstrn.charge' value '{0}' is greater than the expected maximum value '999999' for this field", charge), "id", "Id", recordok);
                                                        recordok = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Unlike charge and addcost, hours values out of range are
                                        // logged as errors. The allowed range is -99 to 999, for
                                        // example 1200 is reported as too large.
                                        case "hours":
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.lowerboundsvaluecheck))
                                            {
                                                if (false == dr.IsDBNull(field.Key))
                                                {
                                                    decimal hours = dr.GetDecimalSafe(field.Key);
                                                    decimal MinHours = new decimal(-99);
        //Some databases have zero values, don't need to report a problem as it will not cause an error
                                                    if (hours != (decimal)0 && true == dr.FieldValueIsLess(field.Key, MinHours))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, string.Format("Field 'dmstrn.hours' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", hours), "id", "Id", recordok);
                                                        recordok = false;
                                                    }
                                                }
                                            }
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.upperboundsvaluecheck))
                                            {
                                                if (false == dr.IsDBNull(field.Key))
                                                {
                                                    decimal hours = dr.GetDecimalSafe(field.Key);
                                                    decimal MaxHours = new decimal(999);
        //Some databases have zero values, don't need to report a problem as it will not cause an error
                                                    if (hours != (decimal)0 && true == dr.FieldValueIsGreater(field.Key, MaxHours))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, string.Format("Field 'dmstrn.hours' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", hours), "id", "Id", recordok);
                                                        recordok = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Minutes out of range are also errors. The allowed range
                                        // is -9 to 99, for example -15 is reported as below -9.
                                        case "minutes":
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.lowerboundsvaluecheck))
                                            {
                                                if (false == dr.IsDBNull(field.Key))
                                                {
                                                    decimal minutes = dr.GetDecimalSafe(field.Key);
                                                    decimal MinMinutes = new decimal(-9);
        //Some databases have zero values, don't need to report a problem as it will not cause an error
                                                    if (minutes != (decimal)0 && true == dr.FieldValueIsLess(field.Key, MinMinutes))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, string.Format("Field 'dmstrn.minutes' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", minutes), "id", "Id", recordok);
                                                        recordok = false;
                                                    }
                                                }
                                            }
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.upperboundsvaluecheck))
                                            {
                                                if (false == dr.IsDBNull(field.Key))
                                                {
                                                    decimal minutes = dr.GetDecimalSafe(field.Key);
                                                    decimal MaxMinutes = new decimal(99);
        //Some databases have zero values, don't need to report a problem as it will not cause an error
                                                    if (minutes != (decimal)0 && true == dr.FieldValueIsGreater(field.Key, MaxMinutes))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmstrn", dr, string.Format("Field 'dmstrn.minutes' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", minutes), "id", "Id", recordok);
                                                        recordok = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // addcost uses the same limits and warning level as
                                        // charge: -99999 to 999999, with zero never reported.
                                        case "addcost":
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.lowerboundsvaluecheck))
                                            {
                                                if (false == dr.IsDBNull(field.Key))
                                                {
                                                    decimal addcost = dr.GetDecimalSafe(field.Key);
                                                    decimal MinAddCost = new decimal(-99999);
        //Some databases have zero values, don't need to report a problem as it will not cause an error
                                                    if (addcost != (decimal)0 && true == dr.FieldValueIsLess(field.Key, MinAddCost))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, string.Format("Field 'dmstrn.addcost' value '{0}' is less than the expected minimum value '-99999' for this field", addcost), "id", "Id", recordok);
                                                        recordok = false;
                                                    }
                                                }
                                            }
                                            if (true == DoCheckRule(HealthCheckerRuleTypes.upperboundsvaluecheck))
                                            {
                                                if (false == dr.IsDBNull(field.Key))
                                                {
                                                    decimal addcost = dr.GetDecimalSafe(field.Key);
                                                    decimal MaxAddCost = new decimal(999999);

        //Some databases have zero values, don't need to report a problem as it will not cause an error
                                                    if (addcost != (decimal)0 && true == dr.FieldValueIsGreater(field.Key, MaxAddCost))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmstrn", dr, string.Format("Field 'dmstrn.addcost' value '{0}' is greater than the expected maximum value '999999' for this field", addcost), "id", "Id", recordok);
                                                        recordok = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                            }
                        }
                        // The reader is closed before the duplicate query opens its own reader on
                        // the same table.
                        dr.Close();
                        dr = null;
                    }
                    // Ends the timing started for the value scan, including the case where the
                    // reader could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmstrn,Summary,Invalid values");
                }

                // The duplicate stage runs after the value scan. Its timing markers are written
                // even when the inner test skips the query because of cancellation or a
                // pre-migration check.
                if (true == DoCheckRule(HealthCheckerRuleTypes.duplicatevalues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmstrn,Summary,Duplicates");
                    //Duplicate check
                    if (false == HealthCheckerFeedback.Result.ProcessCancelled && false == IsPreMigrationHealthCheck)
                    {
                        // Without an id column there is nothing to group on, so no duplicate
                        // message is logged.
                        if (true == FieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each row returned is one id value that appears more than once, so
                            // each repeated id is reported once no matter how many copies it has.
                            OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmstrn GROUP BY id HAVING count(*) > 1", "dmstrn", "");
                            if (null != dr)
                            {
                                // Used only to work out the last argument of each logging call.
                                int recnum = 0;
                                while (dr.Read())
                                {
                                    // The last argument is true for the first duplicate and after
                                    // each reset of recnum to zero.
                                    HealthCheckerFeedback.LogTableError("dmstrn", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (recnum == 0));
                                    recnum++;
                                    // After 100,000 duplicates the counter starts again. The next
                                    // logging call then receives true again, as the first one did.
                                    if (recnum == 100000)
                                        recnum = 0;
                                }
                                // Releases the duplicate-query reader before the phase is closed.
                                dr.Close();
                                dr = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmstrn,Summary,Duplicates");
                }

            }
            // Always closes the phase opened at the top, whether the table existed, was checked in
            // full or the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
