using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Validates the high key values table: unreadable id values, dates before 1899, empty id,
        /// date and state fields, then duplicate ids. The phase start and end are logged even when
        /// the table does not exist.
        /// </summary>
        private void ValidateTable_dmhighkeys()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmhighkeys", "dmhighkeys", "High Key Values");

            if (Database.DoesTableExist("dmhighkeys"))
            {
                // Field names come in table order. A name's position plus one is its ordinal in
                // the RecNo query below.
                var fieldNames = Database.GetAllFieldNames("dmhighkeys", "");

                List<string> stringFields = new List<string>();
                // The id value is read only when this rule is on and the column exists, so a
                // layout without id skips the read check.
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldDataTypeShouldBeString) && fieldNames.Contains("id")) stringFields.Add("id");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each date field needs both the rule and the column. The +1 allows for recno at
                // ordinal 0, so datecreated at name index 2 is read from ordinal 3.
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldDataTypeShouldBeDate) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldDataTypeShouldBeDate) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // These are gathered whatever the rule setting, because TableFieldShouldHaveValue
                // is tested per row in each case below. A name without a matching case is never
                // checked.
                List<KeyValuePair<int, string>> notBlankChecks = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) notBlankChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) notBlankChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) notBlankChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) notBlankChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // check for invalid content
                if (stringFields.Count > 0 || dateFields.Count > 0 || notBlankChecks.Count > 0)
                {
                    // notBlankChecks is filled whenever any of its columns exists, so the table is
                    // scanned even when every rule is off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhighkeys,Summary,Invalid values");

                    // RecNo() comes first, which is why every stored ordinal is one past its name
                    // index.
                    var sQry = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmhighkeys", "dmhighkeys", "");
                    if (sQry != null)
                    {
                        int count = 0;
                        // isFirst stays true only until the first read or empty-value error; date
                        // findings always pass true and leave it unchanged.
                        var isFirst = true;
                        int batchNo = 0;
                        string stringBuffer = string.Empty;

                        // Cancelling stops at the next row; the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sQry.Read())
                        {
                            // string values
                            var stringExceptionFields = new List<string>();
                            foreach (var item in stringFields)
                            {
                                try
                                {
                                    // The value is read only to catch fields the provider cannot
                                    // convert; stringBuffer is not used afterwards.
                                    stringBuffer = sQry[item].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider message is matched by its start to report a
                                    // value too large for its column. Any other wording falls
                                    // through to the general message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Cannot read value from 'dmhighkeys." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Cannot read value from 'dmhighkeys." + item + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);

                                    // Recorded so the empty check skips this field for the row.
                                    // Only this catch records it, so other read failures are still
                                    // checked for emptiness.
                                    stringExceptionFields.Add(item);
                                    isFirst = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Cannot read value from 'dmhighkeys." + item + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);
                                    isFirst = false;
                                }

                                // This counts per field read, across rows. With only id checked, a
                                // batch message appears every 100,000 rows.
                                count++;
                                if (count == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    count = 0;
                                }
                            }

                            // date values
                            foreach (var item in dateFields)
                            {
                                // IsDBNull is tested first because GetDateTime on a null value
                                // throws. Dates from 1899 on pass; 1753 to 1898 give warnings and
                                // earlier dates give errors.
                                if (!sQry.IsDBNull(item.Key) && sQry.GetDateTime(item.Key).Year < 1899)
                                {
                                    var tryDate = sQry.GetDateTime(item.Key);
                                    if (tryDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Invalid date '" + tryDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmhighkeys", sQry, "Suspect date '" + tryDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" makes the empty findings warnings. A null or zero
                            // state gives text other than "2", so such rows report errors.
                            bool isDailyTxnTable = fieldNames.Contains("state") && sQry["state"].ToString() == "2";
                            foreach (var item in notBlankChecks)
                            {
                                // Matching is by name, and only id can be in both lists, so only a
                                // failed id read skips a check here.
                                if (!stringExceptionFields.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // A null id is always empty; zero is empty only
                                            // outside a pre-migration check. IsDBNull is tested
                                            // first, so the decimal read never sees a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldShouldHaveValue))
                                                if (sQry.IsDBNull(item.Key) || (sQry.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDailyTxnTable)
                                                        HealthCheckerFeedback.LogTableWarning("dmhighkeys", sQry, "Field 'dmhighkeys.id' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Field 'dmhighkeys.id' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            break;
                                        case "datecreated":
                                            // A null date, or one equal to VariantBlankDate,
                                            // counts as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldShouldHaveValue))
                                                if (sQry.IsDBNull(item.Key) || sQry.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isDailyTxnTable)
                                                        HealthCheckerFeedback.LogTableWarning("dmhighkeys", sQry, "Field 'dmhighkeys.datecreated' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Field 'dmhighkeys.datecreated' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldShouldHaveValue))
                                                if (sQry.IsDBNull(item.Key) || sQry.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isDailyTxnTable)
                                                        HealthCheckerFeedback.LogTableWarning("dmhighkeys", sQry, "Field 'dmhighkeys.datemodified' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Field 'dmhighkeys.datemodified' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            break;
                                        case "state":
                                            // A state of zero is empty and is never "2", so it is
                                            // always logged as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldShouldHaveValue))
                                                if (sQry.IsDBNull(item.Key) || sQry.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (isDailyTxnTable)
                                                        HealthCheckerFeedback.LogTableWarning("dmhighkeys", sQry, "Field 'dmhighkeys.state' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Field 'dmhighkeys.state' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            break;
                                    }
                                }
                            }
                        }
                        sQry.Close();
                        sQry = null;
                    }

                    // This is logged even when no reader came back, so the start time always has a
                    // matching end.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhighkeys,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TableShouldNotContainDuplicateKeys))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhighkeys,Summary,Duplicates");
                    // Skipped on cancel, before migration, or when there is no id column; the
                    // start and end times are logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Only ids that occur more than once are returned, one row per id with its
                        // count.
                        var sQry = Database.GetDataReader("SELECT id, count(*) FROM dmhighkeys GROUP BY id HAVING count(*) > 1", "dmhighkeys", "");
                        if (sQry != null)
                        {
                            int count = 0;
                            // The loop does not check for cancel, so once started the full list is
                            // reported.
                            while (sQry.Read())
                            {
                                // count == 0 is true for the first row and again after each reset
                                // at 100,000, so rows 1 and 100,001 pass true.
                                HealthCheckerFeedback.LogTableError("dmhighkeys", (IDataReader)sQry, "Duplicate values '" + sQry.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count++;
                                if (count == 100000) count = 0;
                            }
                            sQry.Close();
                            sQry = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhighkeys,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start, including when the table is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validates the next ID table the same way as dmhighkeys, with nextid also read for
        /// unconvertible values. The phase is opened and closed even when the table is missing.
        /// </summary>
        private void ValidateTable_dmid()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmid", "dmid", "Next ID Table");

            if (Database.DoesTableExist("dmid"))
            {
                var fieldNames = Database.GetAllFieldNames("dmid", "");

                List<string> stringFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldDataTypeShouldBeString) && fieldNames.Contains("id")) stringFields.Add("id");
                // nextid gets only the read check; it has no empty-value case below.
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldDataTypeShouldBeString) && fieldNames.Contains("nextid")) stringFields.Add("nextid");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The +1 allows for recno at ordinal 0 in the query below.
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldDataTypeShouldBeDate) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.TableFieldDataTypeShouldBeDate) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, string>> notBlankChecks = new List<KeyValuePair<int, string>>();
                // Gathered whatever the rule setting; the rule is tested per row in each case, and
                // a name without a case is never checked.
                if (fieldNames.Contains("id")) notBlankChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) notBlankChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) notBlankChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) notBlankChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // check for invalid content
                if (stringFields.Count > 0 || dateFields.Count > 0 || notBlankChecks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmid,Summary,Invalid values");

                    // RecNo() comes first, which shifts every ordinal up by one.
                    var sQry = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmid", "dmid", "");
                    if (sQry != null)
                    {
                        int count = 0;
                        var isFirst = true;
                        int batchNo = 0;
                        string stringBuffer = string.Empty;

                        // Cancelling stops at the next row; the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sQry.Read())
                        {
                            // string values
                            var stringExceptionFields = new List<string>();
                            foreach (var item in stringFields)
                            {
                                try
                                {
                                    // Read only to detect values the provider cannot convert; the
                                    // text is discarded.
                                    stringBuffer = sQry[item].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Cannot read value from 'dmid." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Cannot read value from 'dmid." + item + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);

                                    // Only this catch records the field, so the empty check skips
                                    // it for this row; other read failures are still checked.
                                    stringExceptionFields.Add(item);
                                    isFirst = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Cannot read value from 'dmid." + item + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);
                                    isFirst = false;
                                }

                                // This counts per field read. With id and nextid both present,
                                // each row adds two, so a batch message comes every 50,000 rows.
                                count++;
                                if (count == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    count = 0;
                                }
                            }

                            // date values
                            foreach (var item in dateFields)
                            {
                                // IsDBNull is tested first because GetDateTime fails on null. A
                                // date before 1753 is an error, 1753 to 1898 is a warning, and
                                // 1899 onward passes.
                                if (!sQry.IsDBNull(item.Key) && sQry.GetDateTime(item.Key).Year < 1899)
                                {
                                    var tryDate = sQry.GetDateTime(item.Key);
                                    if (tryDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Invalid date '" + tryDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmid", sQry, "Suspect date '" + tryDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" turns empty findings into warnings. A null or zero
                            // state is not "2", so those rows report errors.
                            bool isDailyTxnTable = fieldNames.Contains("state") && sQry["state"].ToString() == "2";
                            foreach (var item in notBlankChecks)
                            {
                                // Only id is in both lists, so only a failed id read suppresses a
                                // check here; a failed nextid read has nothing to skip.
                                if (!stringExceptionFields.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // A null id is always empty; zero counts as empty only
                                            // outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldShouldHaveValue))
                                                if (sQry.IsDBNull(item.Key) || (sQry.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isDailyTxnTable)
                                                        HealthCheckerFeedback.LogTableWarning("dmid", sQry, "Field 'dmid.id' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Field 'dmid.id' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            break;
                                        case "datecreated":
                                            // A null date, or one equal to VariantBlankDate,
                                            // counts as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldShouldHaveValue))
                                                if (sQry.IsDBNull(item.Key) || sQry.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isDailyTxnTable)
                                                        HealthCheckerFeedback.LogTableWarning("dmid", sQry, "Field 'dmid.datecreated' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Field 'dmid.datecreated' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldShouldHaveValue))
                                                if (sQry.IsDBNull(item.Key) || sQry.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isDailyTxnTable)
                                                        HealthCheckerFeedback.LogTableWarning("dmid", sQry, "Field 'dmid.datemodified' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Field 'dmid.datemodified' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            break;
                                        case "state":
                                            // A state of zero is empty and never "2", so it is
                                            // always logged as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldShouldHaveValue))
                                                if (sQry.IsDBNull(item.Key) || sQry.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (isDailyTxnTable)
                                                        HealthCheckerFeedback.LogTableWarning("dmid", sQry, "Field 'dmid.state' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Field 'dmid.state' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            break;
                                    }
                                }
                            }
                        }
                        sQry.Close();
                        sQry = null;
                    }

                    // This is logged even when no reader was returned, so the start time always
                    // has a matching end.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmid,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.TableShouldNotContainDuplicateKeys))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmid,Summary,Duplicates");
                    // Skipped on cancel, before migration, or when there is no id column; the
                    // times are logged regardless.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        var sQry = Database.GetDataReader("SELECT id, count(*) FROM dmid GROUP BY id HAVING count(*) > 1", "dmid", "");
                        if (sQry != null)
                        {
                            int count = 0;
                            // There is no cancel test here, so once started every duplicate id is
                            // listed.
                            while (sQry.Read())
                            {
                                // count == 0 flags the first row and each row after a reset at
                                // 100,000.
                                HealthCheckerFeedback.LogTableError("dmid", (IDataReader)sQry, "Duplicate values '" + sQry.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count++;
                                if (count == 100000) count = 0;
                            }
                            sQry.Close();
                            sQry = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmid,Summary,Duplicates");
                }
            }

            // Closes the phase in every case, including a missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
