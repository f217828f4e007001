using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        private void ValidateTable_zlock()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zlock", "zlock", "Posting Lock Table");

            if (Database.DoesTableExist("zlock"))
            {
                string[] sAllFieldNames = Database.GetAllFieldNames("zlock", "");

                List<string> lstExpectedFields = new List<string>();
                // Only id is read as an expected value, and only when the NULL rule is on; its
                // read failures feed lstInvalidExpectedFields.
                if (DoCheckRule(HealthCheckerRuleTypes.NULL))
                    if (sAllFieldNames.Contains("id")) lstExpectedFields.Add("id");

                List<KeyValuePair<int, string>> lstDatetimeTypes = new List<KeyValuePair<int, string>>();
                // Keys are reader ordinals, not field-name indexes. For example, if datecreated is
                // third in the field list (index 2), the reader reads it at ordinal 3 because
                // recno comes first.
                if (DoCheckRule(HealthCheckerRuleTypes.MINDATE))
                    if (sAllFieldNames.Contains("datecreated")) lstDatetimeTypes.Add(new KeyValuePair<int, string>(sAllFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.MINDATE))
                    if (sAllFieldNames.Contains("datemodified")) lstDatetimeTypes.Add(new KeyValuePair<int, string>(sAllFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // This list is filled whatever the rules are, but each case below checks the
                // ZERODATE rule before reporting anything.
                List<KeyValuePair<int, string>> lstNotNullFields = new List<KeyValuePair<int, string>>();
                if (sAllFieldNames.Contains("id")) lstNotNullFields.Add(new KeyValuePair<int, string>(sAllFieldNames.GetArrayIndex("id") + 1, "id"));
                if (sAllFieldNames.Contains("datecreated")) lstNotNullFields.Add(new KeyValuePair<int, string>(sAllFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (sAllFieldNames.Contains("datemodified")) lstNotNullFields.Add(new KeyValuePair<int, string>(sAllFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (sAllFieldNames.Contains("state")) lstNotNullFields.Add(new KeyValuePair<int, string>(sAllFieldNames.GetArrayIndex("state") + 1, "state"));

                // The row scan is skipped when there is nothing to check, for example when none of
                // these fields exist or the rules are off.
                if (lstExpectedFields.Count > 0 || lstDatetimeTypes.Count > 0 || lstNotNullFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC." + "Table.zlock" + ",Summary,Invalid values");

                    #region CHECK INCORRECT VALUES

                    // RecNo() is selected as column 0, so every field's ordinal is its index in
                    // sAllFieldNames plus one; the +1 used when building the ordinal lists depends
                    // on this column staying first.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zlock", "zlock", "");
                    if (reader != null)
                    {
                        int iStatusCount = 0;
                        // Only the first error logged in this pass is marked as first; every later
                        // call passes false. Date-range findings always pass true and do not clear
                        // the flag.
                        bool bFirstError = true;

                        int iBatchCount = 0;
                        string sField = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops part
                        // way and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            List<string> lstInvalidExpectedFields = new List<string>();

                            #region Incorrect values

                            foreach (string sFieldName in lstExpectedFields)
                            {
                                try
                                {
                                    sField = reader[sFieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // This provider message is matched by its text to give a
                                    // clearer reason, a value too large for its field. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zlock", reader, "Cannot read value from 'zlock." + sFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("zlock", reader, "Cannot read value from 'zlock." + sFieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstError);
                                    lstInvalidExpectedFields.Add(sFieldName);
                                    bFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("zlock", reader, "Cannot read value from 'zlock." + sFieldName + "'. Reason: " + ex.Message + ".", "id", "Id", bFirstError);
                                    bFirstError = false;
                                }

                                // The counter goes up once per expected field read, not once per
                                // row, so a batch message marks every 100,000 field reads. With
                                // one expected field this equals rows.
                                iStatusCount++;
                                if (iStatusCount == 100000)
                                {
                                    iBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchCount));
                                    iStatusCount = 0;
                                }
                            }
                            #endregion

                            #region Datetime ranges

                            foreach (KeyValuePair<int, string> kp in lstDatetimeTypes)
                            {
                                if (!reader.IsDBNull(kp.Key))
                                {
                                    // Dates from 1899 onward pass silently. Years 1753 to 1898 are
                                    // only warned about, and anything before 1753 is an error.
                                    if (reader.GetDateTime(kp.Key).Year < 1899)
                                    {
                                        DateTime dValue = reader.GetDateTime(kp.Key);
                                        if (dValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("zlock", reader, "Invalid date '" + dValue.ToString("dd/MM/yyyy") + "' in field '" + kp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("zlock", reader, "Suspect date '" + dValue.ToString("dd/MM/yyyy") + "' in field '" + kp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            #endregion

                            #region NOT NULL Fields

                            // A row whose state reads "2" has its empty-field findings reported as
                            // warnings, not errors. The state field is read only when the table
                            // has that field, so the lookup cannot fail on a missing column.
                            bool bPreMig = sAllFieldNames.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> kp in lstNotNullFields)
                            {
                                // Fields that already failed to read in the pass above are skipped
                                // here, so an unreadable value is reported once and not again as
                                // empty. Only the InvalidOperationException path records this;
                                // other read failures still go on to the empty check.
                                if (!lstInvalidExpectedFields.Contains(kp.Value))
                                {
                                    switch (kp.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ZERODATE))
                                            {
                                                // A zero id counts as empty only in a post-migration
                                                // check; a null id is flagged in both modes.
                                                if (reader.IsDBNull(kp.Key) || (reader.GetDecimalSafe(kp.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (bPreMig)
                                                        HealthCheckerFeedback.LogTableWarning("zlock", reader, "Field 'zlock.id' value is empty but should have a value", "id", "Id", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zlock", reader, "Field 'zlock.id' value is empty but should have a value", "id", "Id", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ZERODATE))
                                            {
                                                // Both a null and a date equal to VariantBlankDate
                                                // count as empty. VariantBlankDate is never assigned
                                                // in this class, so it holds whatever value it is
                                                // given before this runs, which is default(DateTime)
                                                // if nothing sets it.
                                                if (reader.IsDBNull(kp.Key) || reader.GetDateTime(kp.Key) == VariantBlankDate)
                                                {
                                                    if (bPreMig)
                                                        HealthCheckerFeedback.LogTableWarning("zlock", reader, "Field 'zlock.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zlock", reader, "Field 'zlock.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ZERODATE))
                                            {
                                                if (reader.IsDBNull(kp.Key) || reader.GetDateTime(kp.Key) == VariantBlankDate)
                                                {
                                                    if (bPreMig)
                                                        HealthCheckerFeedback.LogTableWarning("zlock", reader, "Field 'zlock.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zlock", reader, "Field 'zlock.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ZERODATE))
                                            {
                                                if (reader.IsDBNull(kp.Key) || reader.GetInt16Safe(kp.Key) == 0)
                                                {
                                                    if (bPreMig)
                                                        HealthCheckerFeedback.LogTableWarning("zlock", reader, "Field 'zlock.state' value is empty but should have a value", "id", "Id", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zlock", reader, "Field 'zlock.state' value is empty but should have a value", "id", "Id", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }

                        reader.Close();
                        reader = null;
                    }

                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC." + "Table.zlock" + ",Summary,Invalid values");
                }

                #region CHECK DUPLICATES FOR MIGRATED HEALTH CHECK
                // The duplicate timing is logged whenever the rule is on, even when the check is
                // skipped for a pre-migration run, a cancelled run or a missing id field.
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATE))
                {
                    HealthCheckerFeedback.LogStartTime("DHC." + "Table.zlock" + ",Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && sAllFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that appears more than once, so one
                        // error is logged per duplicated id, not per duplicate record.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM zlock GROUP BY id HAVING count(*) > 1", "zlock", "");

                        if (reader != null)
                        {
                            int iStatusCount = 0;
                            while (reader.Read())
                            {
                                // Only the first duplicate is flagged as first. The counter reset
                                // below does not change this, and it means the first flag comes
                                // back every 100,000 rows.
                                HealthCheckerFeedback.LogTableError("zlock", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iStatusCount == 0);
                                iStatusCount++;
                                if (iStatusCount == 100000)
                                {
                                    iStatusCount = 0;
                                }
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC." + "Table.zlock" + ",Summary,Duplicates");
                }
                #endregion
            }

            // The phase is closed even when the zlock table does not exist, so start and end
            // messages always come in pairs.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
