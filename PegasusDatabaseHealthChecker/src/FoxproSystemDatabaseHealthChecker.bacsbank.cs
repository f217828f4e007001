using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{

    /// <summary>
    /// This class runs table-level health checks against a Visual FoxPro system database. Each
    /// finding is reported through HealthCheckerFeedback as an error or a warning.
    /// </summary>
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// This method validates bacsbank in two stages. First, a full scan covers unreadable
        /// values, old dates, empty mandatory fields and styleid range. Second, a grouped query
        /// finds duplicate ids.
        /// </summary>
        private void ValidateTable_bacsbank()
        {
            HealthCheckerFeedback.LogPhaseStart("Table bacsbank", "bacsbank", "BACS Banks");
            // If the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("bacsbank"))
            {
                // Get the field names in the table
                string[] FieldNames = Database.GetAllFieldNames("bacsbank");
              
                List<string> lFields = new List<string>();
                // lFields holds the columns that are read as text to catch unreadable values. A
                // column is added only if it exists and the rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.CharacterZeroLength))
                    if (FieldNames.Contains("id")) lFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CharacterZeroLength))
                    if (FieldNames.Contains("styleid")) lFields.Add("styleid");

                List<KeyValuePair<int, string>> lVariantDates = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.VariantInvalidDate))
                    if (FieldNames.Contains("datecreated"))
                        lVariantDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.VariantInvalidDate))
                    if (FieldNames.Contains("datemodified"))
                       lVariantDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                
                // Mandatory checks are listed for every present column, regardless of rules. Each
                // rule is tested per row inside the switch.
                List<KeyValuePair<int, string>> lMandatory = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id"))
                    lMandatory.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated"))
                    lMandatory.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified"))
                    lMandatory.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state"))
                    lMandatory.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                if (FieldNames.Contains("styleid"))
                    lMandatory.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("styleid") + 1, "styleid"));

                // The table is read only when there is at least one check to run. Otherwise the
                // scan and its timing entries are skipped.
                if ((lFields.Count > 0) || (lVariantDates.Count > 0) || (lMandatory.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "bacsbank" + ",Summary,Invalid values");

                    // RecNo() must stay the first selected column. Every ordinal stored above
                    // relies on that one-column shift.
                    OleDbDataReader r = Database.GetDataReader("SELECT RecNo() as recno, * FROM bacsbank", "bacsbank");
                    if (r != null)
                    {
                        int counter = 0;
                        // Create a new audit table
                        bool NewTable = true;
                        int Batch = 0;

                        string fieldvalue = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still closes the reader.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && r.Read())
                        {
                            List<string> lProcessed = new List<string>();

                            foreach (string s in lFields)
                            {
                                try
                                {
                                    fieldvalue = r[s].ToString();
                                }
                                catch (InvalidOperationException i)
                                {
                                    if (i.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("bacsbank", r, "Cannot read value from 'bacsbank." + s + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", NewTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("bacsbank", r, "Cannot read value from 'bacsbank." + s + "'. Reason: " + i.Message + ".", "id", "Unique ID", NewTable);
                                    // Only fields whose read threw InvalidOperationException are
                                    // added to lProcessed. Those fields then skip the mandatory
                                    // checks for this row, so one bad value is not reported twice.
                                    // A field that failed with any other exception is still
                                    // checked below.
                                    lProcessed.Add(s);
                                    // NewTable is passed to the log only as true until the first
                                    // error is logged. After that it stays false, so later entries
                                    // go to the same audit output.
                                    NewTable = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("bacsbank", r, "Cannot read value from 'bacsbank." + s + "'. Reason: " + e.Message + ".", "id", "Unique ID", NewTable);
                                    NewTable = false;
                                }
                                counter++;
                                // The counter counts field reads, not rows. A progress message is
                                // posted every 100000 reads and the counter then restarts.
                                if (counter == 100000)
                                {
                                    Batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", Batch));
                                    counter = 0;
                                }
                            }
                            // Check Variant Invalid Date should just be invalid date, it is a date field
                            // but due to interop should be all treated the same as a variant would have been.
                            foreach (KeyValuePair<int, string> kvp in lVariantDates)
                            {
                                // Ordinals in lVariantDates and lMandatory are FieldNames index +
                                // 1 because the query puts recno as column 0. For example, a field
                                // at index 2 in FieldNames is read at reader ordinal 3.
                                if (!r.IsDBNull(kvp.Key) && r.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    DateTime d = r.GetDateTime(kvp.Key);
                                    // Dates before 1753 are errors. Dates from 1753 up to 1898 are
                                    // warnings. For example, 1820 gives a warning and 1700 gives
                                    // an error. Dates from 1899 on are not reported.
                                    if (d.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("bacsbank", r, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("bacsbank", r, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Check for empty mandatory fields (also for NOT NULL)                  
                            bool state2 = false;
                            // Rows whose state reads as "2" have empty mandatory fields logged as
                            // warnings instead of errors. This only applies when the table has a
                            // state column.
                            state2 = ((FieldNames.Contains("state")) && (r["state"].ToString() == "2"));
                            foreach (KeyValuePair<int, string> kvp in lMandatory)
                            {
                                if (!lProcessed.Contains(kvp.Value))
                                {
                                    // Each column name maps to its own empty test. Names with no
                                    // case are ignored.
                                    switch (kvp.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryData1))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported. A zero id is reported only when
                                                // this is not a pre-migration check.
                                                if ((r.IsDBNull(kvp.Key)) || r.GetDecimalSafe(kvp.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (state2)
                                                        HealthCheckerFeedback.LogTableWarning("bacsbank", r, "Field 'bacsbank.id' value is empty but should have a value", "id", "Unique ID", NewTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsbank", r, "Field 'bacsbank.id' value is empty but should have a value", "id", "Unique ID", NewTable);
                                                    NewTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryData1))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just as null does.
                                                if ((r.IsDBNull(kvp.Key)) || r.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (state2)
                                                        HealthCheckerFeedback.LogTableWarning("bacsbank", r, "Field 'bacsbank.datecreated' value is empty but should have a value", "id", "Unique ID", NewTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsbank", r, "Field 'bacsbank.datecreated' value is empty but should have a value", "id", "Unique ID", NewTable);
                                                    NewTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryData1))
                                            {
                                                if ((r.IsDBNull(kvp.Key)) || r.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (state2)
                                                        HealthCheckerFeedback.LogTableWarning("bacsbank", r, "Field 'bacsbank.datemodified' value is empty but should have a value", "id", "Unique ID", NewTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsbank", r, "Field 'bacsbank.datemodified' value is empty but should have a value", "id", "Unique ID", NewTable);
                                                    NewTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryData1))
                                            {
                                                // A state of zero counts as empty, just as null
                                                // does.
                                                if ((r.IsDBNull(kvp.Key)) || r.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (state2)
                                                        HealthCheckerFeedback.LogTableWarning("bacsbank", r, "Field 'bacsbank.state' value is empty but should have a value", "id", "Unique ID", NewTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsbank", r, "Field 'bacsbank.state' value is empty but should have a value", "id", "Unique ID", NewTable);
                                                    NewTable = false;
                                                }
                                            }
                                            break;
                                        case "styleid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                // Null styleid values are not range-checked. An
                                                // empty styleid is not an error here.
                                                if (!r.IsDBNull(kvp.Key))
                                                {
                                                    decimal d;
                                                    d = r.GetDecimalSafe(kvp.Key);
                                                    decimal m;
                                                    m = (decimal)-99;
                                                    // A styleid of zero is exempt from the range check.
                                                    // Any other value must lie from -99 to 999
                                                    // inclusive, so -100 and 1000 are both logged as
                                                    // errors.
                                                    if ((d != 0) && (r.FieldValueIsLess<decimal>(kvp.Key, m)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsbank", r, string.Format("Field 'bacsbank.styleid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", d), "id", "Unique ID", NewTable);
                                                        NewTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!r.IsDBNull(kvp.Key))
                                                {
                                                    decimal d;
                                                    d = r.GetDecimalSafe(kvp.Key);
                                                    decimal m;
                                                    m = (decimal)999;
                                                    if ((d != 0) && (r.FieldValueIsGreater<decimal>(kvp.Key, m)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsbank", r, string.Format("Field 'bacsbank.styleid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", d), "id", "Unique ID", NewTable);
                                                        NewTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        r.Close();
                        r = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "bacsbank" + ",Summary,Invalid values");
                }

                // Check if the process has been cancelled. Could easily have been cancelled when displaying a message box
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "bacsbank" + ",Summary,Duplicates");
                    // Duplicates are not checked during a pre-migration run, after cancellation,
                    // or when the table has no id column. The start and end timings are still
                    // logged whenever the Duplicates rule is enabled.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) &&
                        (IsPreMigrationHealthCheck == false) &&
                        (FieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per id value that appears more than once, not
                        // one row per duplicate record.
                        OleDbDataReader r = Database.GetDataReader("SELECT id, count(*) FROM bacsbank GROUP BY id HAVING count(*) > 1", "bacsbank");
                        if (r != null)
                        {
                            int counter = 0;
                            while (r.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps at 100000.
                                HealthCheckerFeedback.LogTableError("bacsbank", r, "Duplicate values '" + r.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (counter == 0));
                                counter++;
                                if (counter == 100000) counter = 0;
                            }
                            r.Close();
                            r = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "bacsbank" + ",Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
