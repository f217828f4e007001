using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    
    /// <summary>
    /// Health checker implementation for the Foxpro based Opera 3 company database
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Checks the wenic table in three passes. The first reads every record for unreadable
        /// values, very old dates, empty required fields and out-of-range amounts. The second
        /// groups by id to find repeated values. The third joins to wname to find wc_ref values
        /// with no parent. Each pass is gated by its rule type and skipped once the process is
        /// cancelled. If the table is missing, only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_wenic()
        {
            // Paired with LogPhaseEnd at the end of the method, which runs whether or not the
            // table exists.
            HealthCheckerFeedback.LogPhaseStart("Table wenic", "wenic", "Payroll NICs");

            // If wenic is absent, every check is skipped, but the phase is still closed at the
            // end.
            if (Database.DoesTableExist("wenic")) {

                //List all fields found in the schema
                string[] tableFields = Database.GetAllFieldNames("wenic", "");


                //Check only fields that should contain a non empty value
                List<string> validateNonEmptyFields = new List<string>();
                // Every probe depends on the UnreadableValues rule. With it off, this list stays
                // empty and nothing is read through the probe. Only id and the numeric fields are
                // probed; wc_ref, state and the dates are not.
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("id")) validateNonEmptyFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_tnier")) validateNonEmptyFields.Add("wc_tnier");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_tniee")) validateNonEmptyFields.Add("wc_tniee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_tnico")) validateNonEmptyFields.Add("wc_tnico");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_tniern")) validateNonEmptyFields.Add("wc_tniern");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_tnicoe")) validateNonEmptyFields.Add("wc_tnicoe");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_cnier")) validateNonEmptyFields.Add("wc_cnier");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_cniee")) validateNonEmptyFields.Add("wc_cniee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_cnico")) validateNonEmptyFields.Add("wc_cnico");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_cniern")) validateNonEmptyFields.Add("wc_cniern");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_cnioe")) validateNonEmptyFields.Add("wc_cnioe");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_tlee")) validateNonEmptyFields.Add("wc_tlee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_teee")) validateNonEmptyFields.Add("wc_teee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_tuee")) validateNonEmptyFields.Add("wc_tuee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_clee")) validateNonEmptyFields.Add("wc_clee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_ceee")) validateNonEmptyFields.Add("wc_ceee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_cuee")) validateNonEmptyFields.Add("wc_cuee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_tleee")) validateNonEmptyFields.Add("wc_tleee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_cleee")) validateNonEmptyFields.Add("wc_cleee");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_pperiod")) validateNonEmptyFields.Add("wc_pperiod");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_terreb")) validateNonEmptyFields.Add("wc_terreb");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_cerreb")) validateNonEmptyFields.Add("wc_cerreb");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_teerebc")) validateNonEmptyFields.Add("wc_teerebc");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_ceerebc")) validateNonEmptyFields.Add("wc_ceerebc");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_teerebp")) validateNonEmptyFields.Add("wc_teerebp");
                if (DoCheckRule(HealthCheckerRuleTypes.UnreadableValues) && tableFields.Contains("wc_ceerebp")) validateNonEmptyFields.Add("wc_ceerebp");

                //Check only fields that should contain a valid, non-blank, date
                List<KeyValuePair<int, string>> validateDateFields = new List<KeyValuePair<int, string>>();
                // datecreated and datemodified can be checked twice per record: here for very old
                // dates under InvalidDate, and in the switch for emptiness under EmptyString.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && tableFields.Contains("datecreated")) validateDateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && tableFields.Contains("datemodified")) validateDateFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "datemodified") + 1, "datemodified"));

                //Fields being checked. We won't process the full table schema otherwise it will be too slow to read back.
                List<KeyValuePair<int, string>> fieldList = new List<KeyValuePair<int, string>>();
                // The +1 matches the recno column that the scan query puts first. This list is
                // filled whatever rules are on, and each case below tests its own rule. A field
                // missing from the schema is never read. A field that is present is visited once
                // per record, in the order listed here.
                if (tableFields.Contains("id")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "id") + 1, "id"));
                if (tableFields.Contains("datecreated")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "state") + 1, "state"));
                if (tableFields.Contains("wc_ref")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_ref") + 1, "wc_ref"));
                if (tableFields.Contains("wc_tnier")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_tnier") + 1, "wc_tnier"));
                if (tableFields.Contains("wc_tniee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_tniee") + 1, "wc_tniee"));
                if (tableFields.Contains("wc_tnico")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_tnico") + 1, "wc_tnico"));
                if (tableFields.Contains("wc_tniern")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_tniern") + 1, "wc_tniern"));
                if (tableFields.Contains("wc_tnicoe")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_tnicoe") + 1, "wc_tnicoe"));
                if (tableFields.Contains("wc_cnier")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_cnier") + 1, "wc_cnier"));
                if (tableFields.Contains("wc_cniee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_cniee") + 1, "wc_cniee"));
                if (tableFields.Contains("wc_cnico")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_cnico") + 1, "wc_cnico"));
                if (tableFields.Contains("wc_cniern")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_cniern") + 1, "wc_cniern"));
                if (tableFields.Contains("wc_cnioe")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_cnioe") + 1, "wc_cnioe"));
                if (tableFields.Contains("wc_tlee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_tlee") + 1, "wc_tlee"));
                if (tableFields.Contains("wc_teee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_teee") + 1, "wc_teee"));
                if (tableFields.Contains("wc_tuee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_tuee") + 1, "wc_tuee"));
                if (tableFields.Contains("wc_clee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_clee") + 1, "wc_clee"));
                if (tableFields.Contains("wc_ceee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_ceee") + 1, "wc_ceee"));
                if (tableFields.Contains("wc_cuee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_cuee") + 1, "wc_cuee"));
                if (tableFields.Contains("wc_tleee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_tleee") + 1, "wc_tleee"));
                if (tableFields.Contains("wc_cleee")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_cleee") + 1, "wc_cleee"));
                if (tableFields.Contains("wc_pperiod")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_pperiod") + 1, "wc_pperiod"));
                if (tableFields.Contains("wc_terreb")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_terreb") + 1, "wc_terreb"));
                if (tableFields.Contains("wc_cerreb")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_cerreb") + 1, "wc_cerreb"));
                if (tableFields.Contains("wc_teerebc")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_teerebc") + 1, "wc_teerebc"));
                if (tableFields.Contains("wc_ceerebc")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_ceerebc") + 1, "wc_ceerebc"));
                if (tableFields.Contains("wc_teerebp")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_teerebp") + 1, "wc_teerebp"));
                if (tableFields.Contains("wc_ceerebp")) fieldList.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(tableFields, "wc_ceerebp") + 1, "wc_ceerebp"));

                //Nothing to validate? Then don't bother processing
                if (validateNonEmptyFields.Count > 0 || validateDateFields.Count > 0 || fieldList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Paired with the LogEndTime after the scan, which runs even if no reader
                    // could be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wenic,Summary,Invalid values");

                    // The query puts recno in front of the table's own columns, so a field at
                    // index i of tableFields is read at ordinal i + 1. Every ordinal in
                    // validateDateFields and fieldList depends on this. With id at index 0,
                    // ordinal 1 reads id and ordinal 0 holds recno. Dropping recno from the
                    // select, or returning the schema in a different order from '*', moves every
                    // check onto the wrong column.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wenic", "wenic", "");
                    // A null reader skips the scan, and no error is logged for it here.
                    if (reader != null) {

                        int rowCount = 0;
                        // allowLog starts true and is cleared by the first report that uses it. It
                        // is never set back during the scan, so only the first such report for the
                        // whole table passes true and later ones pass false.
                        bool allowLog = true;
                        int batchNum = 0;
                        string tempValue = string.Empty;

                        // Cancellation is tested only before each record is read, so a record that
                        // has already started is checked to the end.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read()) {

                            // A new list for each record, so a failed read on one record does not
                            // stop that field being checked on the next.
                            List<string> breakOutFields = new List<string>();
                            foreach (string fieldName in validateNonEmptyFields) {
                                // ToString makes the provider convert the stored value. A value
                                // too large for its declared field fails here, before the typed
                                // reads further down.
                                try {
                                    //This test catches fields that are totally empty or are too big to read
                                    tempValue = reader[fieldName].ToString();
                                } catch (System.InvalidOperationException ex) {
                                    // The provider's message text is what separates an overflowing
                                    // decimal from other read failures. If the wording differs,
                                    // the else branch still reports the failure with the
                                    // provider's own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Cannot read value from 'wenic." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique Id", allowLog);
                                    else
                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Cannot read value from 'wenic." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique Id", allowLog);
                                    // Adding the field here makes the switch below skip it for
                                    // this record, so the later decimal read does not meet the
                                    // same failure and report it a second time. Only this catch
                                    // adds to the list. A field that fails with any other
                                    // exception is reported and is still checked below.
                                    breakOutFields.Add(fieldName);
                                    allowLog = false;
                                } catch (Exception ex) {
                                    HealthCheckerFeedback.LogTableError("wenic", reader, "Cannot read value from 'wenic." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique Id", allowLog);
                                    allowLog = false;
                                }
                                // rowCount advances once per probed field, not once per record.
                                // With all 26 probed fields present, a batch message appears about
                                // every 3846 records (100000 / 26). With the UnreadableValues rule
                                // off, the probe list is empty and no batch messages are logged.
                                rowCount++;
                                if (rowCount == 100000) {
                                    batchNum++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNum));
                                    rowCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldDetails in validateDateFields) {
                                // GetDateTime cannot read a null, so the null test has to come
                                // first. Only years before 1899 are reported: 12/05/1898 gives a
                                // warning, 31/12/1752 an error, and 01/01/1899 nothing. A null
                                // date is left to the empty-value checks below.
                                if (!reader.IsDBNull(fieldDetails.Key) && reader.GetDateTime(fieldDetails.Key).Year < 1899) {
                                    DateTime dateValue = reader.GetDateTime(fieldDetails.Key);
                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // hold. Dates from 1753 to 1898 can be stored, so they are
                                    // only flagged as suspect. These date reports always pass true
                                    // and leave allowLog unchanged.
                                    if (dateValue.Year < 1753) {
                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    } else {
                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //If record is a zombie record, a soft delete, then we don't allow the blanks to raise an error, rather prompt a warning!
                            bool isDeletedRecord = tableFields.Contains("state") ? reader["state"].ToString() == "2" : false;

                            // The deleted flag only softens the empty-value checks on id, the
                            // dates, state and wc_ref. The range checks report in the same way for
                            // deleted and live records.
                            foreach (KeyValuePair<int, string> fieldDetails in fieldList) {
                                // Fields whose probe read failed on this record get no further
                                // checks here.
                                if (!breakOutFields.Contains(fieldDetails.Value)) {
                                    switch (fieldDetails.Value) {
                                        case "id":
                                            //Not Empty Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString)) {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, while a zero id is reported only outside
                                                // the pre-migration check. For example, a null id is
                                                // reported in both modes, but an id of 0 only when
                                                // IsPreMigrationHealthCheck is false.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetDecimalSafe(fieldDetails.Key) == 0 && !IsPreMigrationHealthCheck) {
                                                    // When the record's state is 2 the empty value is
                                                    // only a warning; otherwise it is an error.
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.id' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.id' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    // Clearing allowLog here means every later report in
                                                    // the table passes false, whichever check raises it.
                                                    allowLog = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            //Not Empty Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString)) {
                                                // A null date, or one equal to VariantBlankDate,
                                                // counts as empty.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetDateTime(fieldDetails.Key) == VariantBlankDate) {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.datecreated' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.datecreated' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    allowLog = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            //Not Empty Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString)) {
                                                // Uses the same emptiness test as datecreated.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetDateTime(fieldDetails.Key) == VariantBlankDate) {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.datemodified' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.datemodified' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    allowLog = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            //Not Empty Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString)) {
                                                // A state of zero counts as empty, just like a null.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetInt16Safe(fieldDetails.Key) == 0) {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.state' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.state' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    allowLog = false;
                                                }
                                            }
                                            break;
                                        case "wc_ref":
                                            //Not Empty Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyString)) {
                                                // A null, or a value that GetStringSafe returns as
                                                // an empty string, counts as empty.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetStringSafe(fieldDetails.Key) == "") {
                                                    if (isDeletedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.wc_ref' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.wc_ref' value is empty but should have a value", "id", "Unique Id", allowLog);
                                                    allowLog = false;
                                                }
                                            }
                                            break;
                                        // From here the amount fields follow one pattern. Each
                                        // case holds its own copy of the bounds, so changing the
                                        // range in one case leaves the others as they are.
                                        case "wc_tnier":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    // The null test above means GetDecimalSafe is only
                                                    // reached for a stored value, and readVal is used
                                                    // for the zero skip and the message.
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        // Most amount fields expect -999999999 to
                                                        // 9999999999, nine digits below zero and ten above,
                                                        // and a breach is only a warning. For example,
                                                        // -1500000000 falls below the minimum, while
                                                        // 12345.67 passes both tests.
                                                        decimal minVal = -999999999;
                                                        // The comparison goes back to the column by ordinal,
                                                        // not through readVal. Null and zero are never
                                                        // range-checked, and zero lies inside both bounds
                                                        // anyway.
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_tnier", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // The maximum test reads the value again on its own,
                                            // so it still works when only the MaximumValue rule is
                                            // enabled.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        // 9999999999 does not fit in an int, so the literal
                                                        // is a long that is converted to decimal on
                                                        // assignment. The minimum literal is an int.
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_tnier", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, from -999999999 to
                                        // 9999999999, held in this case's own literals.
                                        case "wc_tniee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_tniee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_tniee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier; zero and null are never
                                        // compared.
                                        case "wc_tnico":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_tnico", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_tnico", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, kept separately from
                                        // the other cases.
                                        case "wc_tniern":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_tniern", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_tniern", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier; a breach never becomes
                                        // an error here.
                                        case "wc_tnicoe":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_tnicoe", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_tnicoe", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, from -999999999 to
                                        // 9999999999.
                                        case "wc_cnier":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_cnier", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_cnier", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier; zero and null are never
                                        // compared.
                                        case "wc_cniee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_cniee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_cniee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, held in this case's own
                                        // literals.
                                        case "wc_cnico":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_cnico", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_cnico", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, kept separately from
                                        // the other cases.
                                        case "wc_cniern":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_cniern", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_cniern", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, from -999999999 to
                                        // 9999999999.
                                        case "wc_cnioe":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_cnioe", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_cnioe", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier; zero and null are never
                                        // compared.
                                        case "wc_tlee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_tlee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_tlee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, held in this case's own
                                        // literals.
                                        case "wc_teee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_teee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_teee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier; a breach never becomes
                                        // an error here.
                                        case "wc_tuee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_tuee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_tuee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, kept separately from
                                        // the other cases.
                                        case "wc_clee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_clee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_clee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, from -999999999 to
                                        // 9999999999.
                                        case "wc_ceee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_ceee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_ceee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier; zero and null are never
                                        // compared.
                                        case "wc_cuee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_cuee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_cuee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, held in this case's own
                                        // literals.
                                        case "wc_tleee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_tleee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_tleee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, kept separately from
                                        // the other cases.
                                        case "wc_cleee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_cleee", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_cleee", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Unlike the amount fields, this case reports errors and
                                        // uses 'allowed' rather than 'expected' in its messages.
                                        case "wc_pperiod":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        // wc_pperiod has a much tighter range, -9 to 99. A
                                                        // breach is an error rather than a warning, and it
                                                        // stays an error for deleted records. For example,
                                                        // -10 is an error and 12 passes.
                                                        decimal minVal = -9;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableError("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "wc_pperiod", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        // A value of 100 or 150 is logged as an error. Zero
                                                        // is skipped, as in the other amount fields.
                                                        decimal maxVal = 99;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableError("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "wc_pperiod", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Back to the wide warning bounds after the tighter
                                        // wc_pperiod range.
                                        case "wc_terreb":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_terreb", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_terreb", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, from -999999999 to
                                        // 9999999999.
                                        case "wc_cerreb":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_cerreb", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_cerreb", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier; zero and null are never
                                        // compared.
                                        case "wc_teerebc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_teerebc", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_teerebc", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, held in this case's own
                                        // literals.
                                        case "wc_ceerebc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_ceerebc", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_ceerebc", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, kept separately from
                                        // the other cases.
                                        case "wc_teerebp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_teerebp", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_teerebp", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;

                                        // Same warning bounds as wc_tnier, and the last field in
                                        // fieldList, so its reports come last for each record.
                                        case "wc_ceerebp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal minVal = -999999999;
                                                        if (reader.FieldValueIsLess<decimal>(fieldDetails.Key, minVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "wc_ceerebp", readVal, minVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue)) {
                                                if (!reader.IsDBNull(fieldDetails.Key)) {
                                                    decimal readVal = reader.GetDecimalSafe(fieldDetails.Key);
                                                    if (readVal != 0) {
                                                        decimal maxVal = 9999999999;
                                                        if (reader.FieldValueIsGreater<decimal>(fieldDetails.Key, maxVal)) {
                                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, string.Format("Field 'wenic.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "wc_ceerebp", readVal, maxVal), "id", "Unique Id", allowLog);
                                                            allowLog = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                        }


                        //Cleanup
                        reader.Close();
                        reader = null;
                    }
                    // Runs even when the reader was null, so the timing started before the scan is
                    // always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenic,Summary,Invalid values");
                }

                //Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates)) {
                    // Started whenever the Duplicates rule is on, before the checks that can skip
                    // the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wenic,Summary,Duplicates");

                    // Skipped in the pre-migration check, which also tolerates zero ids in the
                    // scan above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id")) {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row is one id value held by two or more records. Three
                        // records sharing id 5 give one report, not three.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM wenic GROUP BY id HAVING count(*) > 1", "wenic", "");
                        if (reader != null) {
                            int rowCount = 0;
                            // Once the query has returned, this loop reads to the end of the
                            // result without testing for cancellation.
                            while (reader.Read()) {
                                // (rowCount == 0) is true for the first duplicate and again after
                                // every 100000. With 250000 duplicates it is true for the 1st,
                                // 100001st and 200001st.
                                HealthCheckerFeedback.LogTableError("wenic", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique Id", (rowCount == 0));
                                rowCount++;
                                // Resetting the counter to zero is what makes the flag true again
                                // on the next row.
                                if (rowCount == 100000) rowCount = 0;
                            }
                            //Cleanup
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Logged even when the duplicate query was skipped for cancellation, the
                    // pre-migration check or a missing id field.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenic,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Orphans)) {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("wc_ref")) {
                        // Started only when the orphan check runs, and ended inside the same
                        // branch.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wenic,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] fkTableFields = Database.GetAllFieldNames("wname", "wenic");
                        // The orphan query runs only when wname has wn_ref. Otherwise only the
                        // timing entries are logged.
                        if (fkTableFields.Contains("wn_ref")) {
                            // The left join keeps every wenic row, and IsNull(parent.wn_ref) keeps
                            // only those with no wname match. Blank wc_ref values are excluded
                            // here and left to the empty-value check. In FoxPro == is an exact
                            // comparison, so a wc_ref of 'AB' is not matched by a wn_ref of 'ABC'.
                            // The select puts recno first, the same layout as the scan query.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wenic child LEFT OUTER JOIN wname parent on child.wc_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wc_ref != \"\") ", "wenic", "");
                            if (reader != null) {
                                int rowCount = 0;
                                while (reader.Read()) {
                                    // rowCount == 0 gives the same first-of-each-100000 pattern as
                                    // the duplicate pass.
                                    HealthCheckerFeedback.LogTableError("wenic", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["wc_ref"].ToKeyDisplayText() + "'", "id", "Unique Id", rowCount == 0);
                                    rowCount++;
                                    if (rowCount == 100000) rowCount = 0;
                                }
                                //Cleanup
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Runs whether or not wname has wn_ref, so this start and end always pair.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wenic,wname,Orphans");
                    }
                    // Logged whenever the Orphans rule is on, even when the check itself was
                    // skipped for cancellation or a missing wc_ref.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenic,Orphans");
                }

            }
            // Closes the phase opened at the start, including when wenic does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
