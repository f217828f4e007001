/*
 * Runs the health check for the ntype table of a FoxPro company database and reports each problem
 * found through HealthCheckerFeedback, all inside one logged phase. ValidateTable_ntype first
 * reads the table's field names and builds three lists of columns to check; a column goes on a
 * list only if it exists and, for two of the lists, only if DoCheckRule enables the matching rule
 * type. One pass over every row then tests readability, date age, empty values, allowed codes and
 * balance limits. Empty-value errors become warnings for rows whose state reads "2". Two grouped
 * queries then report duplicate nt_type and id values, and
 * HealthCheckerFeedback.Result.ProcessCancelled is polled between rows and between stages.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Methods
        /// <summary>
        /// Checks every row of ntype against the enabled rules, then checks nt_type and id for
        /// duplicates. Returns nothing; all results go to HealthCheckerFeedback as table errors,
        /// warnings, phase messages and timings.
        /// </summary>
        private void ValidateTable_ntype()
        {
            // Opens the phase that LogPhaseEnd at the end of the method closes. The end call sits
            // outside the table-exists test, so a missing table still gives a phase that is opened
            // and closed with nothing inside it.
            HealthCheckerFeedback.LogPhaseStart("Table ntype", "ntype", "Types");

            if (Database.DoesTableExist("ntype"))
            {
                // Every later check tests membership in this array first, so a column the table
                // lacks is skipped without error and never read by name.
                string[] fieldNames = Database.GetAllFieldNames("ntype", "");

                // Fields whose value is read once only to find out whether the provider can read
                // it at all. In the row loop, a field that throws InvalidOperationException here
                // is added to errorFields and skips the value checks for that row.
                List<string> zeroAllowedFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroAllowed) && fieldNames.Contains("id"))
                    zeroAllowedFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroAllowed) && fieldNames.Contains("nt_bal"))
                    zeroAllowedFields.Add("nt_bal");

                // Each entry pairs a reader ordinal with a column name. The ordinal is the field's
                // index plus one because the scan query puts recno ahead of the table's own
                // columns. Example: if datecreated sits at index 3 of fieldNames, the reader reads
                // it at ordinal 4.
                List<KeyValuePair<int, string>> invalidDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Date) && fieldNames.Contains("datecreated"))
                    invalidDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Date) && fieldNames.Contains("datemodified"))
                    invalidDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Unlike the two lists above, entries here depend only on the column existing.
                // Each rule is tested per row inside the switch, so a column can be listed while
                // none of its rules run.
                List<KeyValuePair<int, string>> fieldsToCheckForInvalidValues = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("nt_type"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_type") + 1, "nt_type"));
                if (fieldNames.Contains("nt_desc"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_desc") + 1, "nt_desc"));
                if (fieldNames.Contains("nt_cat"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_cat") + 1, "nt_cat"));
                if (fieldNames.Contains("nt_class"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_class") + 1, "nt_class"));
                if (fieldNames.Contains("nt_bal"))
                    fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_bal") + 1, "nt_bal"));

                // The scan runs if any of the three lists has an entry. Because the last list
                // fills whenever any listed column exists, this holds for nearly every ntype
                // table, even with all rules turned off.
                if (zeroAllowedFields.Count > 0 || invalidDateFields.Count > 0 || fieldsToCheckForInvalidValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ntype,Summary,Invalid values");
                    // RecNo() is selected first so every row carries its record number, and this
                    // shifts the table's columns one ordinal to the right. A null reader skips the
                    // scan, but the end time below is still logged.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ntype", "ntype", "");
                    if (reader != null)
                    {
                        // batchIndex and batchCount only drive progress messages. firstSummaryRow
                        // is passed to each table error or warning and set false once the first
                        // one is logged, so only the first logged issue carries true.
                        int batchIndex = 0;
                        bool firstSummaryRow = true;
                        int batchCount = 0;
                        string tempString = string.Empty;
                        // Cancellation is polled before each row is read, so a cancel stops the
                        // scan at a row boundary and still reaches the reader close and LogEndTime
                        // below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Built fresh for each row, so a read failure only suppresses checks
                            // on that field for the current row.
                            List<string> errorFields = new List<string>();
                            foreach (string fieldName in zeroAllowedFields)
                            {
                                try
                                {
                                    // The value is converted to text only to make the provider
                                    // read the field. The text itself is not used.
                                    tempString = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message is mapped to a plainer explanation
                                    // that the stored value is too large for the field. Any other
                                    // InvalidOperationException keeps its own message in the text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Cannot read value from 'ntype." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nt_type", "Type", firstSummaryRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Cannot read value from 'ntype." + fieldName + "'. Reason: " + ex.Message + ".", "nt_type", "Type", firstSummaryRow);

                                    // Only this catch adds the field to errorFields. A field that
                                    // fails with another exception type is logged but still goes
                                    // through its value checks in the switch below.
                                    errorFields.Add(fieldName);
                                    firstSummaryRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("ntype", reader, "Cannot read value from 'ntype." + fieldName + "'. Reason: " + ex.Message + ".", "nt_type", "Type", firstSummaryRow);
                                    firstSummaryRow = false;
                                }

                                // The counter goes up once for each zero-allowed field read, not
                                // once per row. With both id and nt_bal present, the progress
                                // message appears after about every 50,000 rows.
                                batchIndex++;
                                if (batchIndex == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    batchIndex = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldName in invalidDateFields)
                            {
                                // Only dates before 1899 are examined. A null date is left to the
                                // empty-value check further down. Example: 1752 is logged as an
                                // error, 1850 as a warning, and 1900 is not reported here.
                                if (!reader.IsDBNull(fieldName.Key) && reader.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    DateTime fieldDate = reader.GetDateTime(fieldName.Key);
                                    if (fieldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Reads state as text, so only a value that converts to exactly "2"
                            // counts. When the table has no state column, every row is treated as
                            // not draft and empty values are logged as errors.
                            bool isDraft = (fieldNames.Contains("state") && reader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> fieldDetails in fieldsToCheckForInvalidValues)
                            {
                                // Skips any field that failed to read in the zero-allowed pass for
                                // this row, so the same broken value is not reported twice.
                                if (!(errorFields.Contains(fieldDetails.Value)))
                                {
                                    switch (fieldDetails.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Empty))
                                            {
                                                // A zero id counts as empty only outside a
                                                // pre-migration check. A null id is reported in both
                                                // modes. Example: id 0 is reported in a normal run
                                                // but passes when IsPreMigrationHealthCheck is set.
                                                if (reader.IsDBNull(fieldDetails.Key) || (reader.GetDecimalSafe(fieldDetails.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Field 'ntype.id' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Field 'ntype.id' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);

                                                    firstSummaryRow = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Empty))
                                            {
                                                // A null date or one equal to VariantBlankDate is
                                                // treated as empty. Any other date passes this
                                                // check, including the very old dates reported
                                                // above.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetDateTime(fieldDetails.Key) == VariantBlankDate)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Field 'ntype.datecreated' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Field 'ntype.datecreated' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);

                                                    firstSummaryRow = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Empty))
                                            {
                                                // Same empty test as datecreated: null or equal to
                                                // VariantBlankDate.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetDateTime(fieldDetails.Key) == VariantBlankDate)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Field 'ntype.datemodified' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Field 'ntype.datemodified' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);

                                                    firstSummaryRow = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Empty))
                                            {
                                                // state is read as a 16-bit integer and zero counts
                                                // as empty. A row whose state is "2" passes this
                                                // test, so isDraft only decides how the other empty
                                                // fields are reported.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetInt16Safe(fieldDetails.Key) == 0)
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Field 'ntype.state' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Field 'ntype.state' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);

                                                    firstSummaryRow = false;
                                                }
                                            }
                                            break;

                                        case "nt_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Empty))
                                            {
                                                // A null or zero-length nt_type is reported here.
                                                // This check does not look for duplicates; the
                                                // grouped query after the scan does that.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetStringSafe(fieldDetails.Key) == "")
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Field 'ntype.nt_type' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Field 'ntype.nt_type' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);

                                                    firstSummaryRow = false;
                                                }
                                            }
                                            break;

                                        case "nt_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Empty))
                                            {
                                                // The test is an exact comparison with "", so this
                                                // check reports only null and zero-length
                                                // descriptions.
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetStringSafe(fieldDetails.Key) == "")
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Field 'ntype.nt_desc' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Field 'ntype.nt_desc' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);

                                                    firstSummaryRow = false;
                                                }
                                            }
                                            break;

                                        case "nt_cat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_CheckCodes))
                                            {
                                                // A null code is skipped here. nt_cat has no
                                                // empty-value check, so a null nt_cat is never
                                                // reported.
                                                if (!(reader.IsDBNull(fieldDetails.Key)))
                                                {
                                                    string nt_cat = reader.GetStringSafe(fieldDetails.Key);
                                                    // The comparison is case-sensitive, so "c" is
                                                    // reported as unrecognized. An empty string also
                                                    // fails both comparisons and is reported as an
                                                    // unknown code.
                                                    if (nt_cat != "C" && nt_cat != "D")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Unrecognized code '" + nt_cat.ToKeyDisplayText() + "' in field 'ntype." + fieldDetails.Value + "'. Recognized codes are 'C, D'", "nt_type", "Type", firstSummaryRow);
                                                        firstSummaryRow = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "nt_class":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_CheckCodes))
                                            {
                                                if (!(reader.IsDBNull(fieldDetails.Key)))
                                                {
                                                    string nt_class = reader.GetStringSafe(fieldDetails.Key);
                                                    // Only the six single uppercase letters pass.
                                                    // Example: "" fails every comparison, so with both
                                                    // rules on it logs this warning and then the
                                                    // empty-value message below for the same row.
                                                    if (nt_class != "A" && nt_class != "C" && nt_class != "E" && nt_class != "F" && nt_class != "I" && nt_class != "L")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Unrecognized code '" + nt_class.ToKeyDisplayText() + "' in field 'ntype." + fieldDetails.Value + "'. Recognized codes are 'A, C, E, F, I, L'", "nt_type", "Type", firstSummaryRow);
                                                        firstSummaryRow = false;
                                                    }
                                                }
                                            }

                                            // The empty-value test runs separately from the code
                                            // test, so a null nt_class, which the code test skips,
                                            // is still reported here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Empty))
                                            {
                                                if (reader.IsDBNull(fieldDetails.Key) || reader.GetStringSafe(fieldDetails.Key) == "")
                                                {
                                                    if (isDraft)
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, "Field 'ntype.nt_class' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Field 'ntype.nt_class' value is empty but should have a value", "nt_type", "Type", firstSummaryRow);

                                                    firstSummaryRow = false;
                                                }
                                            }
                                            break;

                                        case "nt_bal":
                                            // Zero is exempt from both limits. Any other value
                                            // below -9,999,999,999,999 is a warning, so
                                            // -10,000,000,000,000 is reported and
                                            // -9,999,999,999,999 is not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_LessThan))
                                            {
                                                if (!(reader.IsDBNull(fieldDetails.Key)))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldDetails.Key);
                                                    // The minimum has thirteen nines and the maximum
                                                    // below has fourteen, so the accepted range is not
                                                    // symmetric around zero.
                                                    decimal lessThanValue = new decimal(-9999999999999L);
                                                    // The limit test is done by FieldValueIsLess on the
                                                    // reader ordinal, not on fieldValue. fieldValue is
                                                    // used only in the message text.
                                                    if (fieldValue != decimal.Zero && reader.FieldValueIsLess<decimal>(fieldDetails.Key, lessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, string.Format("Field 'ntype.nt_bal' value '{0}' is less than the expected minimum value '-9999999999999' for this field", fieldValue), "nt_type", "Type", firstSummaryRow);
                                                        firstSummaryRow = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_GreaterThan))
                                            {
                                                if (!(reader.IsDBNull(fieldDetails.Key)))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(fieldDetails.Key);
                                                    decimal greaterThanValue = new decimal(99999999999999L);
                                                    // Example: 100,000,000,000,000 is over the
                                                    // fourteen-nine maximum and is reported as a
                                                    // warning; 99,999,999,999,999 itself passes.
                                                    if (fieldValue != decimal.Zero && reader.FieldValueIsGreater<decimal>(fieldDetails.Key, greaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ntype", reader, string.Format("Field 'ntype.nt_bal' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "99999999999999"), "nt_type", "Type", firstSummaryRow);
                                                        firstSummaryRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the scan reader before any duplicate query opens its own reader
                        // on the same table.
                        reader.Close();
                        reader = null;
                    }
                    // Paired with the LogStartTime call above under the same key, and reached
                    // whether the scan finished, was cancelled or got no reader.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntype,Summary,Invalid values");
                }

                // The timing pair below is logged whenever the rule is on, even when a cancel
                // means no duplicate query runs.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ntype,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fieldNames.Contains("nt_type"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each result row is one nt_type value that occurs more than once,
                            // with its count. A value stored three times is reported once, not
                            // three times.
                            OleDbDataReader reader = Database.GetDataReader("SELECT nt_type, count(*) FROM ntype GROUP BY nt_type HAVING count(*) > 1", "ntype", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    // The first-summary flag is true for the first group and again
                                    // whenever index wraps back to zero after 100,000 groups.
                                    HealthCheckerFeedback.LogTableError("ntype", reader, "Duplicate values '" + reader.GetExpression("nt_type") + "' found in 'nt_type'. This should be unique.", "nt_type", "Type", index == 0);
                                    index++;
                                    if (index == 100000)
                                        index = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        // Cancellation is checked again so a cancel during the nt_type query stops
                        // the id query from starting.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        {
                            // id duplicates are not looked for in a pre-migration check, in line
                            // with the empty-id rule above that accepts zero ids in that mode.
                            if (!IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM ntype GROUP BY id HAVING count(*) > 1", "ntype", "");
                                if (reader != null)
                                {
                                    int index = 0;
                                    while (reader.Read())
                                    {
                                        // Reported against the id column labelled "Id", while the
                                        // nt_type duplicates are reported against nt_type labelled
                                        // "Type".
                                        HealthCheckerFeedback.LogTableError("ntype", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", index == 0);
                                        index++;
                                        if (index == 100000)
                                            index = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ntype,Summary,Duplicates");
                }
            }
            // Closes the phase opened by LogPhaseStart at the top, whether or not the table
            // existed and whether or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
