/*
 * Checks the zcontacts table of the company database in up to three passes and reports what it
 * finds through HealthCheckerFeedback. The first pass reads every row and tests chosen fields for
 * values that cannot be read, very old dates, empty required values, unexpected codes,
 * out-of-range numbers and badly formed email addresses. The second pass uses a GROUP BY query to
 * find duplicate ids, and the third uses LEFT OUTER JOIN queries to find contacts with no parent
 * in pname or sname. Each pass runs only if DoCheckRule allows it and the columns it needs exist.
 * The cancellation flag on HealthCheckerFeedback.Result is checked before each row of the scan and
 * before each later pass starts. Every finding is logged against the row's id.
 */
#pragma warning disable CS1591, CS1573, CS1712, CS1734

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

#pragma warning restore CS1591, CS1573, CS1712, CS1734

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Takes no input and returns nothing, so all results leave through HealthCheckerFeedback.
        /// The phase opened at the start is closed at the end even when the table does not exist.
        /// </summary>
        private void ValidateTable_zcontacts()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. Every message
            // logged in between belongs to this table's phase.
            Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseStart("Table zcontacts", "zcontacts", "Contacts");
            // When the table is missing, no check runs and the method goes straight to
            // LogPhaseEnd.
            if (Database.DoesTableExist("zcontacts"))
            {
                // Each existence test below is a Contains call on this array. Each reader ordinal
                // used later is this array's index plus one.
                string[] strZcontactsFields = Database.GetAllFieldNames("zcontacts");

                // Check non-null values..
                var nonNullAllowedFieldNames = new List<string>();
                // These names are read by name in the row scan, one at a time inside try/catch. A
                // value the provider cannot convert is therefore reported for that field alone and
                // does not stop the scan.
                if(this.DoCheckRule(HealthCheckerRuleTypes.__FieldHasNonNullValue) && strZcontactsFields.Contains("id")) nonNullAllowedFieldNames.Add("id");
                if(this.DoCheckRule(HealthCheckerRuleTypes.__FieldHasNonNullValue) && strZcontactsFields.Contains("zc_optcont")) nonNullAllowedFieldNames.Add("zc_optcont");

                // Each key is the reader ordinal for the named column. The row query puts recno at
                // ordinal 0, so the index from the field-name array is shifted by one. For
                // example, if datecreated is at index 2 of strZcontactsFields, the reader reads it
                // at ordinal 3.
                var isDateTimeFieldDictionary = new List<KeyValuePair<int, string>>();
                if(this.DoCheckRule(HealthCheckerRuleTypes.__FieldIsDateValueMinimum) && strZcontactsFields.Contains("datecreated")) isDateTimeFieldDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if(this.DoCheckRule(HealthCheckerRuleTypes.__FieldIsDateValueMinimum) && strZcontactsFields.Contains("datemodified")) isDateTimeFieldDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if(this.DoCheckRule(HealthCheckerRuleTypes.__FieldIsDateValueMinimum) && strZcontactsFields.Contains("zc_dob")) isDateTimeFieldDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("zc_dob") + 1, "zc_dob"));
                if(this.DoCheckRule(HealthCheckerRuleTypes.__FieldIsDateValueMinimum) && strZcontactsFields.Contains("sq_date")) isDateTimeFieldDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("sq_date") + 1, "sq_date"));
                if(this.DoCheckRule(HealthCheckerRuleTypes.__FieldIsDateValueMinimum) && strZcontactsFields.Contains("sq_amdate")) isDateTimeFieldDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // This list is not gated by any rule. Each switch case checks its own rule for
                // every row. As a result, the row scan still runs whenever any of these columns
                // exist, even when all of their rules are turned off.
                var fieldEmptyWarningDictionary = new List<KeyValuePair<int, string>>();
                if(strZcontactsFields.Contains("id")) fieldEmptyWarningDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("id") + 1, "id"));
                if(strZcontactsFields.Contains("datecreated")) fieldEmptyWarningDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if(strZcontactsFields.Contains("datemodified")) fieldEmptyWarningDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if(strZcontactsFields.Contains("state")) fieldEmptyWarningDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("state") + 1, "state"));
                if(strZcontactsFields.Contains("zc_module")) fieldEmptyWarningDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("zc_module") + 1, "zc_module"));
                if(strZcontactsFields.Contains("zc_optcont")) fieldEmptyWarningDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("zc_optcont") + 1, "zc_optcont"));
                if(strZcontactsFields.Contains("zc_email")) fieldEmptyWarningDictionary.Add(new KeyValuePair<int, string>(strZcontactsFields.GetArrayIndex("zc_email") + 1, "zc_email"));

                // The full-table read is skipped only when none of the three lists has an entry.
                if (nonNullAllowedFieldNames.Count > 0 || isDateTimeFieldDictionary.Count > 0 || fieldEmptyWarningDictionary.Count > 0)
                {
                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.zcontacts,Summary,Invalid values");
                    // If GetDataReader returns null, the scan is skipped, but the timer started
                    // above is still ended.
                    OleDbDataReader zcontactsReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zcontacts", "zcontacts");
                    if (zcontactsReader != null)
                    {
                        int cancelledCheckCounter = 0;
                        // This flag is shared by all rows and all checks in the scan. It starts
                        // true and becomes false after the first reported read failure, empty
                        // value, bad code, out-of-range number or bad email, and every later call
                        // in those checks passes the current value. The date checks always pass
                        // true.
                        bool logErrors = true;
                        int batchCounter = 0;
                        string currentFieldValueStore = string.Empty;
                        // Cancellation is tested before each row is fetched, so a cancelled run
                        // stops between rows and still closes the reader below.
                        while (!Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled && zcontactsReader.Read())
                        {
                            // Holds the fields whose read failed with InvalidOperationException in
                            // this row. The empty, code, range and format checks skip these
                            // fields, so a value that cannot be read is not read a second time.
                            List<string> fieldNamesWithProblems = new List<string>();
                            foreach (string requiredField in nonNullAllowedFieldNames)
                            {
                                try
                                {
                                    // Reading the column by name and converting it to text makes
                                    // any provider conversion failure happen here, inside the try
                                    // block.
                                    currentFieldValueStore = zcontactsReader[requiredField].ToString();
                                }
                                catch (InvalidOperationException invalidOperationException)
                                {
                                    // A decimal overflow is recognised only by the start of the
                                    // provider's message text. Any other InvalidOperationException
                                    // is reported with its own message.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Cannot read value from 'zcontacts." + requiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique Id", logErrors);
                                    else
                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Cannot read value from 'zcontacts." + requiredField + "'. Reason: " + invalidOperationException.Message + ".", "id", "Unique Id", logErrors);
                                    // Only this catch marks the field. A field that fails with any
                                    // other exception type is still checked later in the row.
                                    fieldNamesWithProblems.Add(requiredField); // Pre-empt issues..
                                    logErrors = false;
                                }
                                catch (Exception deepException)
                                {
                                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Cannot read value from 'zcontacts." + requiredField + "'. Reason: " + deepException.Message + ".", "id", "Unique Id", logErrors);
                                    logErrors = false;
                                }

                                // Counts field reads, not rows. With two fields in
                                // nonNullAllowedFieldNames, the batch message appears every 50,000
                                // rows, and it never appears when that list is empty.
                                cancelledCheckCounter++;
                                if (cancelledCheckCounter == 100000)
                                {
                                    batchCounter++;
                                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    cancelledCheckCounter = 0;
                                }
                            }

                            // Only dates with a year before 1899 are examined. A year before 1753
                            // is an error and a year from 1753 to 1898 is a warning. For example,
                            // 01/01/1800 gives a warning and 01/01/1700 gives an error. Null
                            // values are skipped.
                            foreach (KeyValuePair<int, string> element in isDateTimeFieldDictionary)
                            {
                                if (!zcontactsReader.IsDBNull(element.Key))
                                {
                                    if (zcontactsReader.GetDateTime(element.Key).Year < 1899)
                                    {
                                        DateTime currentFieldValue = zcontactsReader.GetDateTime(element.Key);
                                        if (currentFieldValue.Year < 1753)
                                            Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Invalid date '" + currentFieldValue.ToString("dd/MM/yyyy") + "' in field '" + element.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zcontacts", zcontactsReader, "Suspect date '" + currentFieldValue.ToString("dd/MM/yyyy") + "' in field '" + element.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row counts as completed only when the state column exists and its
                            // text is exactly "2". For such rows, the empty-value checks below log
                            // a warning instead of an error.
                            bool completed = strZcontactsFields.Contains("state") && zcontactsReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> element in fieldEmptyWarningDictionary)
                            {
                                // Skip any fields already logged as being in error..
                                if (!fieldNamesWithProblems.Contains(element.Value))
                                {
                                    // The rule check inside each case is repeated for every row
                                    // and field. A case that finds nothing logs nothing and leaves
                                    // logErrors unchanged.
                                    switch (element.Value)
                                    {
                                        case "id":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldContainsCorrectContents))
                                            {
                                                // A null id and an id read as decimal zero both
                                                // count as empty.
                                                if (zcontactsReader.IsDBNull(element.Key) || zcontactsReader.GetDecimalSafe(element.Key) == 0)
                                                {
                                                    if (completed)
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zcontacts", zcontactsReader, "Field 'zcontacts.id' value is empty but should have a value", "id", "Unique Id", logErrors);
                                                    else
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Field 'zcontacts.id' value is empty but should have a value", "id", "Unique Id", logErrors);
                                                    logErrors = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldContainsCorrectContents))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate. Any other date passes here,
                                                // however old, because old dates are handled by the
                                                // date check above.
                                                if (zcontactsReader.IsDBNull(element.Key) || zcontactsReader.GetDateTime(element.Key) == VariantBlankDate)
                                                {
                                                    if (completed)
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zcontacts", zcontactsReader, "Field 'zcontacts.datecreated' value is empty but should have a value", "id", "Unique Id", logErrors);
                                                    else
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Field 'zcontacts.datecreated' value is empty but should have a value", "id", "Unique Id", logErrors);
                                                    logErrors = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldContainsCorrectContents))
                                            {
                                                if (zcontactsReader.IsDBNull(element.Key) || zcontactsReader.GetDateTime(element.Key) == VariantBlankDate)
                                                {
                                                    if (completed)
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zcontacts", zcontactsReader, "Field 'zcontacts.datemodified' value is empty but should have a value", "id", "Unique Id", logErrors);
                                                    else
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Field 'zcontacts.datemodified' value is empty but should have a value", "id", "Unique Id", logErrors);
                                                    logErrors = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldContainsCorrectContents))
                                            {
                                                // For state, both null and a short integer value of
                                                // zero count as empty.
                                                if (zcontactsReader.IsDBNull(element.Key) || zcontactsReader.GetInt16Safe(element.Key) == 0)
                                                {
                                                    if (completed)
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zcontacts", zcontactsReader, "Field 'zcontacts.state' value is empty but should have a value", "id", "Unique Id", logErrors);
                                                    else
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Field 'zcontacts.state' value is empty but should have a value", "id", "Unique Id", logErrors);
                                                    logErrors = false;
                                                }
                                            }
                                            break;
                                        case "zc_module":
                                            // Null values are not checked. Any non-null text other
                                            // than exactly "P" or "S" is reported as a warning,
                                            // shown through ToKeyDisplayText.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldContainsExpectedCodes))
                                            {
                                                if (!zcontactsReader.IsDBNull(element.Key))
                                                {
                                                    string key = zcontactsReader.GetStringSafe(element.Key);
                                                    if (key != "P" && key != "S")
                                                    {
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zcontacts", zcontactsReader, "Unrecognized code '" + key.ToKeyDisplayText() + "' in field 'zcontacts." + element.Value + "'. Recognized codes are 'P, S'", "id", "Unique Id", logErrors);
                                                        logErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "zc_optcont":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldContainsExpectedCodes))
                                            {
                                                if (!zcontactsReader.IsDBNull(element.Key))
                                                {
                                                    // Only 1, 2 and 3 are accepted codes. For example, a
                                                    // stored 4 or 0 gets an unrecognized-code warning.
                                                    decimal key = zcontactsReader.GetDecimalSafe(element.Key);
                                                    if (key != 1 && key != 2 && key != 3)
                                                    {
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zcontacts", zcontactsReader, "Unrecognized code '" + key.ToKeyDisplayText() + "' in field 'zcontacts." + element.Value + "'. Recognized codes are '1, 2, 3'", "id", "Unique Id", logErrors);
                                                        logErrors = false;
                                                    }
                                                }
                                            }
                                            // Zero is excluded before the comparison, so the
                                            // minimum check only reports values below zero that
                                            // are not zero. For example, -1 is logged as an error,
                                            // in addition to the code warning above.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldValueIsNumericMinimum))
                                            {
                                                if (!zcontactsReader.IsDBNull(element.Key))
                                                {
                                                    decimal currentFieldValue = zcontactsReader.GetDecimalSafe(element.Key);
                                                    decimal minimumValue = 0;
                                                    if (currentFieldValue != 0 && zcontactsReader.FieldValueIsLess(element.Key, minimumValue))
                                                    {
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, string.Format("Field 'zcontacts.zc_optcont' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", currentFieldValue), "id", "Unique Id", logErrors);
                                                        logErrors = false;
                                                    }
                                                }
                                            }
                                            // Zero is excluded here as well. A value such as 12 is
                                            // logged both as an unrecognized code and as an error
                                            // for being above 9, while 4 gets only the code
                                            // warning.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldValueIsNumericMaximum))
                                            {
                                                if (!zcontactsReader.IsDBNull(element.Key))
                                                {
                                                    decimal currentFieldValue = zcontactsReader.GetDecimalSafe(element.Key);
                                                    decimal maximumValue = 9;
                                                    if (currentFieldValue != 0 && zcontactsReader.FieldValueIsGreater(element.Key, maximumValue))
                                                    {
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, string.Format("Field 'zcontacts.zc_optcont' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", currentFieldValue), "id", "Unique Id", logErrors);
                                                        logErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "zc_email":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.__FieldContainsCorrectValueFormat))
                                            {
                                                if (!zcontactsReader.IsDBNull(element.Key))
                                                {
                                                    string key = zcontactsReader.GetStringSafe(element.Key);
                                                    if (!string.IsNullOrEmpty(key) && !Regex.IsMatch(key, "^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\\-])([A-Za-z0-9.\\-])*[.][A-Za-z.]{2,6}$"))
                                                    {
                                                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableWarning("zcontacts", zcontactsReader, "Field 'zcontacts.zc_email' value '" + key + "' does not match the expected pattern for this field", "id", "Unique Id", logErrors);
                                                        logErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate and orphan queries open their
                        // own readers.
                        zcontactsReader.Close();
                        zcontactsReader = null;
                    }
                    // Ends the timer started before the scan, using the same key, even when the
                    // reader could not be opened.
                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,Summary,Invalid values");
                }

                // Cancellation is tested once before the duplicate query runs. The loop over the
                // duplicate groups does not test it again.
                if (this.DoCheckRule(HealthCheckerRuleTypes.__TableDataContainsUniqueValues))
                {
                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.zcontacts,Summary,Duplicates");
                    if (!Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled && strZcontactsFields.Contains("id"))
                    {
                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that appears more than once. For example,
                        // an id stored in three rows gives one row and therefore one error.
                        OleDbDataReader zcontactsReader = Database.GetDataReader("SELECT id, count(*) FROM zcontacts GROUP BY id HAVING count(*) > 1", "zcontacts");
                        if (zcontactsReader != null)
                        {
                            int cancelledCheckCounter = 0;
                            while (zcontactsReader.Read())
                            {
                                // Rather lazy, but as we are aware that the row is faulty
                                // We are not doing checks on the value contained in the row to determine if there is an issue..
                                // I.e. we know there is an issue, so don't look for the issue we know there is.
                                Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Duplicate values '" + zcontactsReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique Id", (cancelledCheckCounter == 0));
                                // The last argument of the call above is true only when this
                                // counter is zero, that is, for the first duplicate and every
                                // 100,000th one after it.
                                cancelledCheckCounter++;
                                if (cancelledCheckCounter == 100000) cancelledCheckCounter = 0;
                            }
                            zcontactsReader.Close();
                            zcontactsReader = null;
                        }
                    }
                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,Summary,Duplicates");
                }

                // The pname and sname checks each need both zc_account and zc_module. Each one
                // also re-checks cancellation before it runs.
                if (this.DoCheckRule(HealthCheckerRuleTypes.__TableDataContainsNoOrphans))
                {
                    if (!Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled && strZcontactsFields.Contains("zc_account") && strZcontactsFields.Contains("zc_module"))
                    {
                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.zcontacts,pname,Orphans");
                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] strPnameFields = Database.GetAllFieldNames("pname", "zcontacts");
                        // The join runs only if pname has pn_account. Otherwise only the timer and
                        // the phase message are logged.
                        if (strPnameFields.Contains("pn_account"))
                        {
                            // Returns zcontacts rows with zc_module "P" whose zc_account has no
                            // pn_account match in pname. For example, a row with account "A001"
                            // and module "P" is returned when pname has no "A001". Rows with
                            // module "S" are left out here and checked against sname below.
                            OleDbDataReader zcontactsReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zcontacts child LEFT OUTER JOIN pname parent on child.zc_account == parent.pn_account and child.zc_module == \"P\" where IsNull(parent.pn_account) and (child.zc_account != \"\" or child.zc_module != \"\") and (child.zc_module == \"P\")", "zcontacts");
                            if (zcontactsReader != null)
                            {
                                int cancelledCheckCounter = 0;
                                while (zcontactsReader.Read())
                                {
                                    // The foreign key is shown as account and module joined by a
                                    // pipe. The last argument is true for the first orphan and
                                    // every 100,000th one after it.
                                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + zcontactsReader["zc_account"].ToKeyDisplayText() + "|" + zcontactsReader["zc_module"].ToKeyDisplayText() + "'", "id", "Unique Id", (cancelledCheckCounter == 0));
                                    cancelledCheckCounter++;
                                    if (cancelledCheckCounter == 100000) cancelledCheckCounter = 0;
                                }
                                zcontactsReader.Close();
                                zcontactsReader = null;
                            }
                        }
                        // Ends the pname timer. This runs only when the column test above passed,
                        // which is the same condition under which the timer was started.
                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,pname,Orphans");
                    }
                    if (!Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.Result.ProcessCancelled && strZcontactsFields.Contains("zc_account") && strZcontactsFields.Contains("zc_module"))
                    {
                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.zcontacts,sname,Orphans");
                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] strSnameFields = Database.GetAllFieldNames("sname", "zcontacts");
                        // Mirrors the pname check. The join runs only when sname has sn_account.
                        if (strSnameFields.Contains("sn_account"))
                        {
                            // Same shape as the pname query, but it matches zc_module "S" against
                            // sname.sn_account, so each contact row is checked against at most one
                            // parent table.
                            OleDbDataReader zcontactsReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zcontacts child LEFT OUTER JOIN sname parent on child.zc_account == parent.sn_account and child.zc_module == \"S\" where IsNull(parent.sn_account) and (child.zc_account != \"\" or child.zc_module != \"\") and (child.zc_module == \"S\")", "zcontacts");
                            if (zcontactsReader != null)
                            {
                                int cancelledCheckCounter = 0;
                                while (zcontactsReader.Read())
                                {
                                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogTableError("zcontacts", zcontactsReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + zcontactsReader["zc_account"].ToKeyDisplayText() + "|" + zcontactsReader["zc_module"].ToKeyDisplayText() + "'", "id", "Unique Id", (cancelledCheckCounter == 0));
                                    cancelledCheckCounter++;
                                    if (cancelledCheckCounter == 100000) cancelledCheckCounter = 0;
                                }
                                zcontactsReader.Close();
                                zcontactsReader = null;
                            }
                        }
                        Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,sname,Orphans");
                    }
                    // Ends a timer under the overall orphans key whenever the orphan rule is
                    // enabled, even when both sub-checks were skipped.
                    Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.zcontacts,Orphans");
                }

            }

            // Closes the phase opened at the start. This runs whether or not the table existed and
            // whether or not the run was cancelled.
            Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback.LogPhaseEnd();
        }


    }
}
