using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks table frwnitb in four passes: unreadable decimals, out-of-range dates, must-have
        /// values with numeric bounds, then duplicate ids. Each check runs only when its rule is
        /// enabled and its column exists, so a table with fewer columns is checked only on the
        /// columns it has. LogPhaseStart is always paired with the LogPhaseEnd at the bottom, even
        /// when the table is missing.
        /// </summary>
        private void ValidateTable_frwnitb()
        {
            // Table frwnitb
            HealthCheckerFeedback.LogPhaseStart("Table frwnitb", "frwnitb", "NI rates and bands");
            if (Database.DoesTableExist("frwnitb"))
            {
                // fields.Contains is an exact, case-sensitive string match. A column returned in
                // different case is treated as absent, and every check for it is silently dropped.
                string[] fields = Database.GetAllFieldNames("frwnitb", "");
                List<string> decimalFields = new List<string>();
                // The order of this list sets the order in which columns are probed on each row.
                // It also sets the order of the resulting messages. The id column is included here
                // as well as in the must-have list.
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_number")) decimalFields.Add("wt_number");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_weekly")) decimalFields.Add("wt_weekly");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_monthly")) decimalFields.Add("wt_monthly");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_annual")) decimalFields.Add("wt_annual");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_aer")) decimalFields.Add("wt_aer");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_ber")) decimalFields.Add("wt_ber");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_cer")) decimalFields.Add("wt_cer");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_der")) decimalFields.Add("wt_der");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_eer")) decimalFields.Add("wt_eer");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_fer")) decimalFields.Add("wt_fer");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_ger")) decimalFields.Add("wt_ger");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_ser")) decimalFields.Add("wt_ser");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_aee")) decimalFields.Add("wt_aee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_bee")) decimalFields.Add("wt_bee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_cee")) decimalFields.Add("wt_cee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_dee")) decimalFields.Add("wt_dee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_eee")) decimalFields.Add("wt_eee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_fee")) decimalFields.Add("wt_fee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_gee")) decimalFields.Add("wt_gee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_see")) decimalFields.Add("wt_see");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_jer")) decimalFields.Add("wt_jer");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_jee")) decimalFields.Add("wt_jee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_ler")) decimalFields.Add("wt_ler");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_lee")) decimalFields.Add("wt_lee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_zer")) decimalFields.Add("wt_zer");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_zee")) decimalFields.Add("wt_zee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_her")) decimalFields.Add("wt_her");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_hee")) decimalFields.Add("wt_hee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_ier")) decimalFields.Add("wt_ier");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_iee")) decimalFields.Add("wt_iee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_mer")) decimalFields.Add("wt_mer");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_mee")) decimalFields.Add("wt_mee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_ver")) decimalFields.Add("wt_ver");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_vee")) decimalFields.Add("wt_vee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_ner")) decimalFields.Add("wt_ner");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_nee")) decimalFields.Add("wt_nee");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_ker")) decimalFields.Add("wt_ker");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Decimals) && fields.Contains("wt_kee")) decimalFields.Add("wt_kee");
                // Each entry pairs a column's position in fields with its name. The position is
                // used as the reader ordinal and the name appears in messages.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int,string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Dates) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int,string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_4_Dates) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int,string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                // Despite its name, this list drives the numeric bounds checks as well as the
                // must-have checks. Each field's case in the switch below decides which rules
                // apply. A column missing from this list gets no bounds check even if a case
                // exists for it.
                List<KeyValuePair<int, string>> mustHaveData = new List<KeyValuePair<int,string>>();
                if (fields.Contains("id")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("wt_number")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_number"), "wt_number"));
                if (fields.Contains("wt_weekly")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_weekly"), "wt_weekly"));
                if (fields.Contains("wt_monthly")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_monthly"), "wt_monthly"));
                if (fields.Contains("wt_annual")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_annual"), "wt_annual"));
                if (fields.Contains("wt_aer")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_aer"), "wt_aer"));
                if (fields.Contains("wt_ber")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_ber"), "wt_ber"));
                if (fields.Contains("wt_cer")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_cer"), "wt_cer"));
                if (fields.Contains("wt_der")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_der"), "wt_der"));
                if (fields.Contains("wt_eer")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_eer"), "wt_eer"));
                if (fields.Contains("wt_fer")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_fer"), "wt_fer"));
                if (fields.Contains("wt_ger")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_ger"), "wt_ger"));
                if (fields.Contains("wt_ser")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_ser"), "wt_ser"));
                if (fields.Contains("wt_aee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_aee"), "wt_aee"));
                if (fields.Contains("wt_bee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_bee"), "wt_bee"));
                if (fields.Contains("wt_cee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_cee"), "wt_cee"));
                if (fields.Contains("wt_dee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_dee"), "wt_dee"));
                if (fields.Contains("wt_eee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_eee"), "wt_eee"));
                if (fields.Contains("wt_fee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_fee"), "wt_fee"));
                if (fields.Contains("wt_gee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_gee"), "wt_gee"));
                if (fields.Contains("wt_see")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_see"), "wt_see"));
                if (fields.Contains("wt_jer")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_jer"), "wt_jer"));
                if (fields.Contains("wt_jee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_jee"), "wt_jee"));
                if (fields.Contains("wt_ler")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_ler"), "wt_ler"));
                if (fields.Contains("wt_lee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_lee"), "wt_lee"));
                if (fields.Contains("wt_zer")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_zer"), "wt_zer"));
                if (fields.Contains("wt_zee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_zee"), "wt_zee"));
                if (fields.Contains("wt_her")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_her"), "wt_her"));
                if (fields.Contains("wt_hee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_hee"), "wt_hee"));
                if (fields.Contains("wt_ier")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_ier"), "wt_ier"));
                if (fields.Contains("wt_iee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_iee"), "wt_iee"));
                if (fields.Contains("wt_mer")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_mer"), "wt_mer"));
                if (fields.Contains("wt_mee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_mee"), "wt_mee"));
                if (fields.Contains("wt_ver")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_ver"), "wt_ver"));
                if (fields.Contains("wt_vee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_vee"), "wt_vee"));
                if (fields.Contains("wt_ner")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_ner"), "wt_ner"));
                if (fields.Contains("wt_nee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_nee"), "wt_nee"));
                if (fields.Contains("wt_ker")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_ker"), "wt_ker"));
                if (fields.Contains("wt_kee")) mustHaveData.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wt_kee"), "wt_kee"));
                
                // dates and must haves
                if (decimalFields.Count > 0 || dateFields.Count > 0 || mustHaveData.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // invalid data, malformed numerics and must have values
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwnitb,Summary,Invalid values");
                    // SELECT * is required here. The ordinals stored in dateFields and
                    // mustHaveData are positions in the fields array, and they are used directly
                    // as reader ordinals. This only works if the query returns the columns in the
                    // same order as GetAllFieldNames. Naming a column list here, or reordering it,
                    // would point every ordinal-based check at the wrong column.
                    System.Data.SqlClient.SqlDataReader SQLReader = Database.GetDataReader("SELECT * FROM [frwnitb]", "frwnitb", "");
                    // When no reader is returned, no rows are checked. The timing entry is still
                    // closed below.
                    if (SQLReader != null)
                    {
                        // add a batch counter so that we can print out the progress of the checking
                        int batch = 0;
                        // checkHeader is shared by every row of this scan. It is true until the
                        // first decimal or must-have problem is logged for the table, and every
                        // later call passes false.
                        bool checkHeader = true;
                        int batchNo = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is tested only before each row is read. A row already being
                        // checked runs to the end of all three loops before the scan stops.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && SQLReader.Read())
                        {
                            
                            // check all decimal values first
                            List<string> bypassDates = new List<string>();

                            // bypassDates is created fresh inside the row loop. A field that
                            // failed on one row is therefore still read and checked on the next
                            // row.
                            foreach (string decimalField in decimalFields)
                            {
                                try
                                {
                                    // Reading the column through the indexer is the probe. A
                                    // stored value the provider cannot convert throws here, before
                                    // any later check on this row touches it.
                                    fieldValue = SQLReader[decimalField].ToString();
                                }
                                catch (System.InvalidOperationException ioe)
                                {
                                    // The overflow case is recognised only by the start of the
                                    // provider's English message text. If that text differs, the
                                    // error falls through to the else branch. That branch still
                                    // logs the field, with the raw provider message instead of the
                                    // size explanation.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Cannot read value from 'frwnitb." + decimalField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", checkHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Cannot read value from 'frwnitb." + decimalField + "'. Reason: " + ioe.Message + ".", "id", "Id", checkHeader);
                                    // Recording the failed field here makes the must-have loop
                                    // below skip it for this row. That loop reads the same column
                                    // again through GetDecimalSafe and the bound helpers, which
                                    // would hit the same unreadable value. Only this
                                    // InvalidOperationException branch adds to the list.
                                    bypassDates.Add(decimalField);
                                    // Cleared after the first logged problem, so only that call
                                    // passes true.
                                    checkHeader = false;
                                }
                                catch (Exception e)
                                {
                                    // This branch logs the problem but does not add the field to
                                    // bypassDates. The field is therefore still visited by the
                                    // must-have and bounds checks for this row.
                                    HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Cannot read value from 'frwnitb." + decimalField + "'. Reason: " + e.Message + ".", "id", "Id", checkHeader);
                                    checkHeader = false;
                                }
                                
                                // batch counts field reads, not rows, so the progress interval
                                // depends on how many decimal columns are present. With all 39
                                // decimal fields listed above, 100000 reads is about 2564 rows per
                                // progress message. With Validation_4_Decimals off, decimalFields
                                // is empty, batch never moves, and no progress messages appear.
                                batch++;
                                // every so often print out some message so the user knows that something is happening
                                if (batch == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNo}");
                                    batch = 0;
                                }
                            }

                            // also need to check for dates before 1899

                            foreach (KeyValuePair<int, string> kvp in dateFields)
                            {
                                // NULL dates are skipped here on purpose. Whether a NULL is
                                // acceptable is decided by the must-have check later, which runs
                                // under a different rule.
                                if (!SQLReader.IsDBNull(kvp.Key))
                                {
                                    // Only the year is compared. 31/12/1898 is caught, while
                                    // 01/01/1899 passes.
                                    if (SQLReader.GetDateTime(kvp.Key).Year < 1899)
                                    {
                                        // The date range messages always pass true for the header
                                        // flag and never clear checkHeader. Logging a date problem
                                        // therefore does not change the flag used by later
                                        // messages.
                                        DateTime checkDate = SQLReader.GetDateTime(kvp.Key);
                                        // 01/01/1753 is the earliest value SQL Server's datetime
                                        // type can hold, so anything earlier is an error. Years
                                        // 1753 to 1898 are only a warning, for example 31/12/1752
                                        // gives an error and 31/12/1898 gives a warning.
                                        if (checkDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // loop through all must have fields, ignore fields that have already been flagged by the above decimal data check
                            bool exportRecord = fields.Contains("state") && SQLReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> kvp in mustHaveData)
                            {
                                // ignore any fields that have decimal errors
                                if (bypassDates.Contains(kvp.Value)) continue; // could be null due to decimal error

                                // select validation based on field type
                                switch (kvp.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Validation_5_MustHaves))
                                        {
                                            // A NULL id is always reported. A zero id is reported
                                            // only outside a pre-migration health check, so
                                            // pre-migration data may carry id 0 without a message.
                                            if (SQLReader.IsDBNull(kvp.Key) || (SQLReader.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (exportRecord)
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.id' value is empty but should have a value", "id", "Id", checkHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Field 'frwnitb.id' value is empty but should have a value", "id", "Id", checkHeader);
                                                checkHeader = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Validation_5_MustHaves))
                                        {
                                            // A date counts as empty when it is NULL or equal to
                                            // VariantBlankDate. Any other value, however old,
                                            // passes here and is left to the date range check
                                            // above.
                                            if (SQLReader.IsDBNull(kvp.Key) || SQLReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                            {
                                                if (exportRecord)
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.datecreated' value is empty but should have a value", "id", "Id", checkHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Field 'frwnitb.datecreated' value is empty but should have a value", "id", "Id", checkHeader);
                                                checkHeader = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Validation_5_MustHaves))
                                        {
                                            if (SQLReader.IsDBNull(kvp.Key) || SQLReader.GetDateTime(kvp.Key) == VariantBlankDate)
                                            {
                                                if (exportRecord)
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.datemodified' value is empty but should have a value", "id", "Id", checkHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Field 'frwnitb.datemodified' value is empty but should have a value", "id", "Id", checkHeader);
                                                checkHeader = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Validation_5_MustHaves))
                                        {
                                            // A state of NULL or 0 counts as empty. Any non-zero
                                            // state passes, including values that are not "2".
                                            if (SQLReader.IsDBNull(kvp.Key) || SQLReader.GetInt16Safe(kvp.Key) == 0)
                                            {
                                                if (exportRecord)
                                                    HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.state' value is empty but should have a value", "id", "Id", checkHeader);
                                                else
                                                    HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Field 'frwnitb.state' value is empty but should have a value", "id", "Id", checkHeader);
                                                checkHeader = false;
                                            }
                                        }
                                        break;
                                    case "wt_number":
                                        if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
                                        {
                                            if (!SQLReader.IsDBNull(kvp.Key))
                                            {
                                                decimal value = SQLReader.GetDecimalSafe(kvp.Key);
                                                decimal expected = -9;
                                                // The bound test is made by FieldValueIsLess on the
                                                // column itself. value is used only to skip zero and
                                                // to fill in the message text. A stored zero is
                                                // never reported by either bound check, whatever the
                                                // limits are.
                                                if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
                                                {
                                                    // wt_number is the only bounded field whose
                                                    // out-of-range values are logged as errors rather
                                                    // than warnings. Its allowed range is -9 to 99
                                                    // inclusive, so -10 and 100 are both reported.
                                                    HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Field 'frwnitb.wt_number' value '" + value + "' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", checkHeader);
                                                    checkHeader = false;
                                                }
                                            }
                                        }
                                        // The lower and upper bound checks are separate rules
                                        // (Validation_2 and Validation_3). Either one can run
                                        // without the other, and each reads the value again on its
                                        // own.
                                        if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
                                        {
                                            if (!SQLReader.IsDBNull(kvp.Key))
                                            {
                                                decimal value = SQLReader.GetDecimalSafe(kvp.Key);
                                                decimal expected = 99;
                                                if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
                                                {
                                                    HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Field 'frwnitb.wt_number' value '" + value + "' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", checkHeader);
                                                    checkHeader = false;
                                                }
                                            }
                                        }
                                        break;
									case "wt_weekly":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												// The lower limit has nine nines and the upper limit
												// has ten, so the range is not symmetric. For
												// example, -1000000000 is reported as below the
												// minimum, while 1000000000 passes the maximum
												// check.
												decimal expected = -999999999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_weekly' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 9999999999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_weekly' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									// Uses the same limits and messages as wt_weekly. The two
									// cases must be kept in step by hand.
									case "wt_monthly":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -999999999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_monthly' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 9999999999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_monthly' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									// Uses the same limits as wt_weekly and wt_monthly.
									case "wt_annual":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -999999999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_annual' value '" + value + "' is less than the expected minimum value '-999999999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 9999999999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_annual' value '" + value + "' is greater than the expected maximum value '9999999999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_aer":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												// Same pattern at a smaller scale: -9999 to 99999
												// inclusive. -10000 is reported, while 10000 is well
												// within the upper limit, and only 100000 or more is
												// reported as too large.
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_aer' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_aer' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									// From here to wt_kee, every case repeats the wt_aer limits of
									// -9999 and 99999 as warnings. Changing those limits means
									// editing each case and its message text together, because the
									// numbers are also written out in the strings.
									case "wt_ber":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ber' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ber' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_cer":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_cer' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_cer' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_der":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_der' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_der' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_eer":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_eer' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_eer' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_fer":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_fer' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_fer' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_ger":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ger' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ger' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_ser":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ser' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ser' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_aee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_aee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_aee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_bee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_bee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_bee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_cee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_cee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_cee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_dee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_dee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_dee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_eee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_eee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_eee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_fee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_fee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_fee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_gee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_gee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_gee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_see":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_see' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_see' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_jer":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_jer' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_jer' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_jee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_jee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_jee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_ler":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ler' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ler' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_lee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_lee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_lee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_zer":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_zer' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_zer' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_zee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_zee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_zee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_her":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_her' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_her' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_hee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_hee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_hee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_ier":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ier' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ier' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_iee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_iee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_iee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_mer":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_mer' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_mer' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_mee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_mee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_mee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_ver":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ver' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ver' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_vee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_vee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_vee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_ner":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ner' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ner' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_nee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_nee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_nee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_ker":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ker' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_ker' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
									case "wt_kee":
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_2_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = -9999;
												if (value != 0 && SQLReader.FieldValueIsLess(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_kee' value '" + value + "' is less than the expected minimum value '-9999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.Validation_3_DataBounds))
										{
											if (!SQLReader.IsDBNull(kvp.Key))
											{
												decimal value = SQLReader.GetDecimalSafe(kvp.Key);
												decimal expected = 99999;
												if (value != 0 && SQLReader.FieldValueIsGreater(kvp.Key, expected))
												{
													HealthCheckerFeedback.LogTableWarning("frwnitb", SQLReader, "Field 'frwnitb.wt_kee' value '" + value + "' is greater than the expected maximum value '99999' for this field", "id", "Id", checkHeader);
													checkHeader = false;
												}
											}
										}
										break;
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens its own reader on
                        // the same table.
                        SQLReader.Close();
                        SQLReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwnitb,Summary,Invalid values");
                }

                // after table problems have been logged then check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_1_Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwnitb,Summary,Duplicates");

                    // The duplicate pass is skipped when the scan was cancelled, during a
                    // pre-migration check, or when there is no id column. The timing start and end
                    // entries are still written either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        // check for duplicates
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // This query returns one row per repeated id value, not one per duplicate
                        // record. Under SQL GROUP BY rules, NULL ids fall into a single group, so
                        // several NULL ids appear as one entry.
                        System.Data.SqlClient.SqlDataReader SQLReader = Database.GetDataReader("SELECT [id], count(*) FROM [frwnitb] GROUP BY [id] HAVING count(*) > 1", "frwnitb", "");
                        if (SQLReader != null)
                        {
                            int batch = 0;
                            // This loop does not test ProcessCancelled. Once started, it reports
                            // every duplicated id.
                            while (SQLReader.Read())
                            {
                                // The header flag is true for the first duplicate and again after
                                // every 100000 reported duplicates, because batch wraps back to
                                // zero.
                                HealthCheckerFeedback.LogTableError("frwnitb", SQLReader, "Duplicate values '" + SQLReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batch == 0);
                                batch++;
                                if (batch == 100000) batch = 0;
                            }
                            SQLReader.Close();
                            SQLReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwnitb,Summary,Duplicates");
                }

            }
            // Reached on every path, including when the table does not exist, so each
            // LogPhaseStart has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();

        }
    }
}
