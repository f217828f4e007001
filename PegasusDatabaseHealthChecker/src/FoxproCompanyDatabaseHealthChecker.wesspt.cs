/*
 * Checks the rows of the FoxPro table wesspt and reports bad values, duplicate ids and orphaned
 * rows through HealthCheckerFeedback, all inside one partial-class method. It first reads the
 * table's field names and uses the enabled rule types to build three lists: numeric columns to
 * read back, date columns to range-check and key columns to validate. It then streams every row
 * once, tests each row against those lists, and logs errors or warnings with per-phase timings.
 * Two grouped or joined queries follow, one for repeated ids and one for child rows whose parent
 * is missing in habtrn or wname.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// A FoxPro implementation of the Database Health Checker for the company database
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every wesspt check in a fixed order: the row scan, then duplicates, then orphans.
        /// Each check is skipped when its rule type is disabled or its column is missing. A
        /// cancellation is seen before each row of the main scan and before each later query
        /// starts, but not while the duplicate or orphan results are being read.
        /// </summary>
        private void ValidateTable_wesspt()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom runs
            // even when the table does not exist, so the phase is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table wesspt", "wesspt", "SSP Emp Daily Detail");

            // When the table is absent, none of the checks run and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("wesspt"))
            {
                // The field names give both the presence tests used below and the column ordinals
                // in the row scan. Every Contains test is an exact, case-sensitive match on these
                // strings.
                string[] allFieldNames = Database.GetAllFieldNames("wesspt", "");

                // Holds the columns whose values are read back as strings to find stored numbers
                // the OleDb provider cannot convert. It is filled only when
                // InvalidDefaultValueCheck is enabled, so with that rule off no read-back is
                // tried.
                List<string> numericFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValueCheck) && allFieldNames.Contains("id"))
                    numericFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValueCheck) && allFieldNames.Contains("wi_parntid"))
                    numericFieldNames.Add("wi_parntid");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValueCheck) && allFieldNames.Contains("wi_ssprate"))
                    numericFieldNames.Add("wi_ssprate");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValueCheck) && allFieldNames.Contains("wi_ssppypd"))
                    numericFieldNames.Add("wi_ssppypd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValueCheck) && allFieldNames.Contains("wi_sspwks"))
                    numericFieldNames.Add("wi_sspwks");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDefaultValueCheck) && allFieldNames.Contains("wi_qdays"))
                    numericFieldNames.Add("wi_qdays");

                // Each entry pairs a reader ordinal with a column name. The scan query puts recno
                // first at ordinal 0, so a field at position i in allFieldNames is read at ordinal
                // i + 1. For example, if datecreated is the second field name (position 1), it is
                // read at ordinal 2.
                List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRestrictions) && allFieldNames.Contains("datecreated"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRestrictions) && allFieldNames.Contains("datemodified"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRestrictions) && allFieldNames.Contains("wi_sspdt"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wi_sspdt") + 1, "wi_sspdt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRestrictions) && allFieldNames.Contains("wi_ssppydt"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wi_ssppydt") + 1, "wi_ssppydt"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRestrictions) && allFieldNames.Contains("sq_crdate"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRestrictions) && allFieldNames.Contains("sq_amdate"))
                    dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Key fields are collected whenever the column exists, whatever rules are set.
                // Each case in the row loop then checks its own rule before doing any work. The
                // same +1 ordinal shift applies here.
                List<KeyValuePair<int, string>> keyFields = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("wi_ref"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wi_ref") + 1, "wi_ref"));
                if (allFieldNames.Contains("wi_sspqual"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wi_sspqual") + 1, "wi_sspqual"));
                if (allFieldNames.Contains("wi_ssprate"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wi_ssprate") + 1, "wi_ssprate"));
                if (allFieldNames.Contains("wi_ssppypd"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wi_ssppypd") + 1, "wi_ssppypd"));
                if (allFieldNames.Contains("wi_sspwks"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wi_sspwks") + 1, "wi_sspwks"));
                if (allFieldNames.Contains("wi_qdays"))
                    keyFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wi_qdays") + 1, "wi_qdays"));

                // Because keyFields is filled whenever any of its ten columns exists, the
                // full-table scan usually runs even when every value rule is turned off.
                if (numericFieldNames.Count > 0 || dateFieldNames.Count > 0 || keyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wesspt,Summary,Invalid values");

                    // RecNo() is added so each logged row carries its physical record number. It
                    // also shifts all real columns one ordinal to the right. If the data reader
                    // cannot be obtained (null), the scan is skipped, but the end time is still
                    // logged.
                    System.Data.OleDb.OleDbDataReader recordSet = Database.GetDataReader("SELECT RecNo() as recno, * FROM wesspt", "wesspt", "");
                    if (recordSet != null)
                    {
                        // iCount goes up once for every numeric column read, not once per row. The
                        // batch message therefore appears after each 100000 column reads; with six
                        // numeric columns enabled, that is roughly every 16667 rows.
                        int iCount = 0;
                        // Starts true and becomes false after the first numeric read failure or
                        // key-field problem. It then stays false for the rest of the scan and is
                        // passed to the logger with those messages. The date checks always pass
                        // true instead.
                        bool useKeyFlag = true;
                        int iBatch = 0;
                        string valueAsString = string.Empty;
                        // Cancellation is checked before each Read, so a cancel stops the scan
                        // between rows and the reader is still closed below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && recordSet.Read())
                        {
                            // Collects numeric columns that raised InvalidOperationException on
                            // this row. The key-field checks skip those columns so a value that
                            // cannot be read is not read again.
                            List<string> invalidColumns = new List<string>();
                            foreach (string columnName in numericFieldNames)
                            {
                                // Reading the value through ToString makes the provider convert
                                // it. An overflowing stored decimal then surfaces here as an
                                // exception instead of failing later in a typed getter.
                                try
                                {
                                    // Check for numeric value stored that is too large for column's datatype
                                    valueAsString = recordSet[columnName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider could not determine the Decimal value
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                            "Cannot read value from 'wesspt." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", useKeyFlag);
                                    else
                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                            "Cannot read value from 'wesspt." + columnName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", useKeyFlag);

                                    // Only this exception type marks the column invalid. A failure
                                    // in the general catch below is logged, but the column is
                                    // still checked as a key field afterwards.
                                    invalidColumns.Add(columnName);
                                    useKeyFlag = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is reported with the exception
                                    // message. The column is not added to invalidColumns.
                                    HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                        "Cannot read value from 'wesspt." + columnName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", useKeyFlag);
                                    useKeyFlag = false;
                                }

                                // Progress counting sits after the try/catch, so failed reads are
                                // counted too.
                                iCount = iCount + 1;
                                // The counter is reset to 0 here, so batch numbers count up 1, 2,
                                // 3 … while iCount never goes past 100000.
                                if (iCount == 100000)
                                {
                                    ++iBatch;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatch));
                                    iCount = 0;
                                }
                            }

                            // Runs only for date columns enabled under InvalidDateRestrictions. A
                            // null value is never flagged, and years from 1899 onward pass
                            // silently.
                            foreach (KeyValuePair<int, string> columnName in dateFieldNames)
                            {
                                // Check for invalid Date restrictions
                                if (!recordSet.IsDBNull(columnName.Key) && recordSet.GetDateTime(columnName.Key).Year < 1899)
                                {
                                    // Dates before 1753 are errors and dates from 1753 to 1898 are
                                    // warnings. For example, 15/06/1700 gives an error, 01/01/1850
                                    // gives a warning and 01/01/1899 gives nothing.
                                    DateTime dtDate = recordSet.GetDateTime(columnName.Key);
                                    if (dtDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                            "Invalid date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + columnName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                            "Suspect date '" + dtDate.ToString("dd/MM/yyyy") + "' in field '" + columnName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as posted only when the table has a state column and
                            // its text is exactly "2". For such rows, empty key fields are logged
                            // as warnings instead of errors.
                            bool postedFlagFound = allFieldNames.Contains("state") == true ? (recordSet["state"].ToString() == "2" ? true : false) : false;
                            foreach (KeyValuePair<int, string> columnName in keyFields)
                            {
                                // Skips key columns whose numeric read already failed on this row.
                                // Only id, wi_ssprate, wi_ssppypd, wi_sspwks and wi_qdays can
                                // appear in invalidColumns.
                                if (!invalidColumns.Contains(columnName.Value))
                                {
                                    switch (columnName.Value)
                                    {
                                        case "id":
                                            // A null id is always reported. A zero id is reported
                                            // only outside a pre-migration check, so during
                                            // pre-migration a zero id passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyFieldDatatypeValidationCheck))
                                            {
                                                // Check for blank value in numeric type key field
                                                if (recordSet.IsDBNull(columnName.Key) || (recordSet.GetDecimalSafe(columnName.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // The severity depends on the posted state: a posted
                                                    // row gives a warning and any other row gives an
                                                    // error. The same rule is used for datecreated,
                                                    // datemodified, state and wi_ref.
                                                    if (postedFlagFound)
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            "Field 'wesspt.id' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            "Field 'wesspt.id' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    useKeyFlag = false;
                                                }

                                            }
                                            break;
                                        case "datecreated":
                                            // A date key is empty when it is null or equals
                                            // VariantBlankDate. Any other date, even a very old
                                            // one, passes here; old dates are handled by the
                                            // date-range check above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyFieldDatatypeValidationCheck))
                                            {
                                                // Check for blank value in date type key field
                                                if (recordSet.IsDBNull(columnName.Key) || recordSet.GetDateTime(columnName.Key) == VariantBlankDate)
                                                {
                                                    if (postedFlagFound)
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            "Field 'wesspt.datecreated' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            "Field 'wesspt.datecreated' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    useKeyFlag = false;
                                                }

                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyFieldDatatypeValidationCheck))
                                            {
                                                // Check for blank value in date type key field
                                                if (recordSet.IsDBNull(columnName.Key) || recordSet.GetDateTime(columnName.Key) == VariantBlankDate)
                                                {
                                                    if (postedFlagFound)
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            "Field 'wesspt.datemodified' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            "Field 'wesspt.datemodified' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    useKeyFlag = false;
                                                }

                                            }
                                            break;
                                        case "state":
                                            // A null state or a state of 0 counts as empty. Any
                                            // other value, including ones other than 2, passes
                                            // this check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyFieldDatatypeValidationCheck))
                                            {
                                                // Check for blank value in numeric type key field
                                                if (recordSet.IsDBNull(columnName.Key) || recordSet.GetInt16Safe(columnName.Key) == 0)
                                                {
                                                    if (postedFlagFound)
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            "Field 'wesspt.state' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            "Field 'wesspt.state' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    useKeyFlag = false;
                                                }

                                            }
                                            break;
                                        case "wi_ref":
                                            // A null wi_ref, or one that GetStringSafe returns as
                                            // an empty string, is reported as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyFieldDatatypeValidationCheck))
                                            {
                                                // Check for blank value in character type key field
                                                if (recordSet.IsDBNull(columnName.Key) || recordSet.GetStringSafe(columnName.Key) == "")
                                                {
                                                    if (postedFlagFound)
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            "Field 'wesspt.wi_ref' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            "Field 'wesspt.wi_ref' value is empty but should have a value", "id", "Unique ID", useKeyFlag);
                                                    useKeyFlag = false;
                                                }

                                            }
                                            break;
                                        case "wi_sspqual":
                                            // The code list is checked only under
                                            // KeyFieldValueRestriction, and a null value is never
                                            // flagged.
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyFieldValueRestriction))
                                            {
                                                // Check for invalid value in list type key field
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    string itemValue = recordSet.GetStringSafe(columnName.Key);
                                                    // The comparison is exact and case-sensitive against
                                                    // the six codes. For example, "a" or "A " is not
                                                    // accepted, and such a value is shown through
                                                    // ToKeyDisplayText in a warning.
                                                    if ((itemValue != "A") && (itemValue != "N") && (itemValue != "P") && (itemValue != "S") && (itemValue != "W") && (itemValue != "X"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            "Unrecognized code '" + itemValue.ToKeyDisplayText() + "' in field 'wesspt." + columnName.Value + "'. Recognized codes are 'A, N, P, S, W, X'", "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wi_ssprate":
                                            // In every numeric range check in this switch, a value
                                            // of exactly 0 is exempt through the itemValue != 0
                                            // test. The comparison itself is done by
                                            // FieldValueIsLess or FieldValueIsGreater on the
                                            // reader. GetDecimalSafe supplies the value shown in
                                            // the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberMinimumRestrictions))
                                            {
                                                // Check for value that is less than the allowed minimum
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    decimal itemValue = recordSet.GetDecimalSafe(columnName.Key);
                                                    decimal itemValidation = (decimal)-9999999;
                                                    // For wi_ssprate, both limits only raise warnings. A
                                                    // value of -10000000 is below the -9999999 minimum
                                                    // and gives a warning, while -9999999 itself passes.
                                                    if (itemValue != 0 && recordSet.FieldValueIsLess<decimal>(columnName.Key, itemValidation))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            string.Format("Field 'wesspt.wi_ssprate' value '{0}' is less than the expected minimum value '-9999999' for this field", itemValue), "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            // The maximum check runs separately from the minimum
                                            // check, so each rule type can be turned on or off on
                                            // its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberMaximumRestrictions))
                                            {
                                                // Check for value that if higher than the allowed maximum
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    decimal itemValue = recordSet.GetDecimalSafe(columnName.Key);
                                                    decimal itemValidation = (decimal)99999999;
                                                    // For example, a wi_ssprate of 100000000 is above
                                                    // 99999999 and gives a warning.
                                                    if (itemValue != 0 && recordSet.FieldValueIsGreater<decimal>(columnName.Key, itemValidation))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            string.Format("Field 'wesspt.wi_ssprate' value '{0}' is greater than the expected maximum value '99999999' for this field", itemValue), "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Unlike wi_ssprate and wi_sspwks, the limits for
                                        // wi_ssppypd are logged as errors. The allowed range is -9
                                        // to 99, with 0 always passing.
                                        case "wi_ssppypd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberMinimumRestrictions))
                                            {
                                                // Check for value that is less than the allowed minimum
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    decimal itemValue = recordSet.GetDecimalSafe(columnName.Key);
                                                    // For example, -10 is below -9 and gives an error;
                                                    // -9 and 99 both pass.
                                                    decimal itemValidation = (decimal)-9;
                                                    if (itemValue != 0 && recordSet.FieldValueIsLess<decimal>(columnName.Key, itemValidation))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            string.Format("Field 'wesspt.wi_ssppypd' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", itemValue), "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberMaximumRestrictions))
                                            {
                                                // Check for value that if higher than the allowed maximum
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    decimal itemValue = recordSet.GetDecimalSafe(columnName.Key);
                                                    decimal itemValidation = (decimal)99;
                                                    if (itemValue != 0 && recordSet.FieldValueIsGreater<decimal>(columnName.Key, itemValidation))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            string.Format("Field 'wesspt.wi_ssppypd' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", itemValue), "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The wi_sspwks range is -99999 to 999999, and values
                                        // outside it are only warnings.
                                        case "wi_sspwks":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberMinimumRestrictions))
                                            {
                                                // Check for value that is less than the allowed minimum
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    decimal itemValue = recordSet.GetDecimalSafe(columnName.Key);
                                                    decimal itemValidation = (decimal)-99999;
                                                    if (itemValue != 0 && recordSet.FieldValueIsLess<decimal>(columnName.Key, itemValidation))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            string.Format("Field 'wesspt.wi_sspwks' value '{0}' is less than the expected minimum value '-99999' for this field", itemValue), "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberMaximumRestrictions))
                                            {
                                                // Check for value that if higher than the allowed maximum
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    decimal itemValue = recordSet.GetDecimalSafe(columnName.Key);
                                                    decimal itemValidation = (decimal)999999;
                                                    if (itemValue != 0 && recordSet.FieldValueIsGreater<decimal>(columnName.Key, itemValidation))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wesspt", recordSet,
                                                            string.Format("Field 'wesspt.wi_sspwks' value '{0}' is greater than the expected maximum value '999999' for this field", itemValue), "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The wi_qdays range is 0 to 9, and values outside it are
                                        // errors.
                                        case "wi_qdays":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberMinimumRestrictions))
                                            {
                                                // Check for value that is less than the allowed minimum
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    decimal itemValue = recordSet.GetDecimalSafe(columnName.Key);
                                                    decimal itemValidation = 0;
                                                    // Because zero is exempt, this minimum check can
                                                    // only fire for negative values. For example, -1
                                                    // gives an error, while 0 passes.
                                                    if (itemValue != 0 && recordSet.FieldValueIsLess<decimal>(columnName.Key, itemValidation))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            string.Format("Field 'wesspt.wi_qdays' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", itemValue), "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumberMaximumRestrictions))
                                            {
                                                // Check for value that if higher than the allowed maximum
                                                if (!recordSet.IsDBNull(columnName.Key))
                                                {
                                                    decimal itemValue = recordSet.GetDecimalSafe(columnName.Key);
                                                    // For example, a wi_qdays of 12 is above 9 and gives
                                                    // an error; 9 passes.
                                                    decimal itemValidation = (decimal)9;
                                                    if (itemValue != 0 && recordSet.FieldValueIsGreater<decimal>(columnName.Key, itemValidation))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                                            string.Format("Field 'wesspt.wi_qdays' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", itemValue), "id", "Unique ID", useKeyFlag);
                                                        useKeyFlag = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop whether the scan finished or stopped
                        // because of a cancellation.
                        recordSet.Close();
                        recordSet = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,Summary,Invalid values");
                }

                // Check for duplicates in unique key fields
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueKeyDuplicationCheck))
                {
                    // The duplicate timing is recorded even when the query below is skipped
                    // because of cancellation, a pre-migration check or a missing id column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wesspt,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping on id returns one row for each repeated id value, not one row
                        // per duplicate record. For example, three records sharing id 42 give a
                        // single error.
                        System.Data.OleDb.OleDbDataReader recordSet = Database.GetDataReader("SELECT id, count(*) FROM wesspt GROUP BY id HAVING count(*) > 1", "wesspt", "");
                        if (recordSet != null)
                        {
                            // This counter only decides the last argument of LogTableError. It is
                            // true for result rows 1, 100001, 200001 and so on, because the
                            // counter wraps back to 0 after 100000.
                            int iCount = 0;
                            while (recordSet.Read())
                            {
                                HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                    "Duplicate values '" + recordSet.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", iCount == 0);
                                iCount = iCount + 1;
                                if (iCount == 100000)
                                    iCount = 0;
                            }
                            recordSet.Close();
                            recordSet = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,Summary,Duplicates");
                }

                // Check for orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.ParentChildOrphansCheck))
                {
                    // The habtrn orphan check runs only when wesspt has wi_parntid and habtrn has
                    // an id field. Without the parent field list, the join could not be built.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("wi_parntid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wesspt,habtrn,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFieldNames = Database.GetAllFieldNames("habtrn", "wesspt");
                        if (parentFieldNames.Contains("id"))
                        {
                            // The left join keeps child rows with no matching habtrn id. Rows with
                            // wi_parntid 0 are excluded, so a zero parent link is never reported
                            // as an orphan.
                            System.Data.OleDb.OleDbDataReader recordSet = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wesspt child LEFT OUTER JOIN habtrn parent on child.wi_parntid == parent.id where IsNull(parent.id) and (child.wi_parntid != 0) ", "wesspt", "");
                            if (recordSet != null)
                            {
                                // As in the duplicate check, the counter makes the logger's flag
                                // true for result rows 1, 100001, 200001 and so on.
                                int iCount = 0;
                                while (recordSet.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                        "Referential integrity issue. No matching record can be found in 'habtrn' for foreign key '" + recordSet["wi_parntid"].ToKeyDisplayText() + "'", "id", "Unique ID", iCount == 0);
                                    iCount = iCount + 1;
                                    if (iCount == 100000)
                                        iCount = 0;
                                }
                                recordSet.Close();
                                recordSet = null;
                            }

                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,habtrn,Orphans");
                    }
                    // The wname orphan check is separate from the habtrn one. Each needs its own
                    // child column, and it still runs when the habtrn check was skipped.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("wi_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wesspt,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table must have a wn_ref field for the join condition. If it
                        // does not, only the timing entries are logged.
                        string[] parentFieldNames = Database.GetAllFieldNames("wname", "wesspt");
                        if (parentFieldNames.Contains("wn_ref"))
                        {
                            // Rows whose wi_ref is empty are excluded, so only non-empty
                            // references without a matching wname.wn_ref are reported.
                            System.Data.OleDb.OleDbDataReader recordSet = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wesspt child LEFT OUTER JOIN wname parent on child.wi_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wi_ref != \"\") ", "wesspt", "");
                            if (recordSet != null)
                            {
                                int iCount = 0;
                                while (recordSet.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("wesspt", recordSet,
                                        "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + recordSet["wi_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", iCount == 0);
                                    iCount = iCount + 1;
                                    if (iCount == 100000)
                                        iCount = 0;
                                }
                                recordSet.Close();
                                recordSet = null;
                            }

                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,wname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesspt,Orphans");
                }
            }
            // Closes the phase opened at the start of the method, on every path, including when
            // the table is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
