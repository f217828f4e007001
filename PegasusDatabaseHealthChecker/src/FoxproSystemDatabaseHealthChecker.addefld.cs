using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data.OleDb;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This health checker runs table checks against the Foxpro system database held in Database.
    /// </summary>
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {


        #region "Foxpro database system tables"


        /// <summary>
        /// This method checks the addefld table. It first collects the columns present for each
        /// rule. It then scans every record for unreadable, empty, too-old or out-of-range values,
        /// and finally looks for duplicate ids. The phase is always started and ended, even when
        /// the table does not exist.
        /// </summary>
        private void ValidateTable_addefld()
        {
            HealthCheckerFeedback.LogPhaseStart("Table addefld", "addefld", "Report email fields");
            if (Database.DoesTableExist("addefld"))
            {
                // The field list decides which checks run. A rule is only added to the lists below
                // when its column exists in the table.
                string[] fields = Database.GetAllFieldNames("addefld", "");

                List<String> NullCheckFieldNames = new List<String>();
                // Fields in this list are read as text. A read that throws reports the value as
                // unreadable, for example because the stored number is too large for the field.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNullEmptyOnly) && fields.Contains("id")) NullCheckFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNullEmptyOnly) && fields.Contains("ef_fldno")) NullCheckFieldNames.Add("ef_fldno");

                List<KeyValuePair<int, String>> DateFields = new List<KeyValuePair<int, String>>();
                // The key is the reader ordinal, shifted by one for the leading recno column. For
                // example, if "datecreated" is at index 3 in fields, it is read at ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.DateValues) && fields.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, String>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValues) && fields.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, String>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, String>> MinMaxValueFields = new List<KeyValuePair<int, String>>();
                // Min/max entries are added regardless of rule settings. Each case below checks
                // its own rule before doing anything.
                if (fields.Contains("id")) MinMaxValueFields.Add(new KeyValuePair<int, String>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) MinMaxValueFields.Add(new KeyValuePair<int, String>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) MinMaxValueFields.Add(new KeyValuePair<int, String>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) MinMaxValueFields.Add(new KeyValuePair<int, String>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("ef_fldno")) MinMaxValueFields.Add(new KeyValuePair<int, String>(fields.GetArrayIndex("ef_fldno") + 1, "ef_fldno"));

                //Display information on the log and update the progress bar
                if (NullCheckFieldNames.Count > 0 || DateFields.Count > 0 || MinMaxValueFields.Count > 0)
                {
                     HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addefld,Summary,Invalid values");

                    // RecNo() is selected ahead of "*", so every table column sits one ordinal
                    // further right in this reader than in the fields array. That is why the
                    // ordinals stored below are GetArrayIndex + 1.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM addefld", "addefld", "");
                    if (dr != null)
                    {
                        int Count = 0;
                        Boolean IsFirstRecord = true;
                        int Batch = 0;
                        string strTemp = string.Empty;

                        // Cancellation is checked before each record. A cancelled run stops
                        // mid-table and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            List<String> NullTestFailedFields = new List<String>();
                            foreach (string s in NullCheckFieldNames)
                            {
                                try
                                {
                                    strTemp = dr[s].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("addefld", dr, "Cannot read value from 'addefld." + s + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", IsFirstRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("addefld", dr, "Cannot read value from 'addefld." + s + "'. Reason: " + e.Message + ".", "id", "Id", IsFirstRecord);
                                    // Only an InvalidOperationException marks the field as
                                    // unreadable. Such a field is then skipped by the min/max
                                    // checks for this record. Other exceptions are logged, but the
                                    // min/max checks still read that field.
                                    NullTestFailedFields.Add(s);
                                    IsFirstRecord = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("addefld", dr, "Cannot read value from 'addefld." + s + "'. Reason: " + e.Message + ".", "id", "Id", IsFirstRecord);
                                    IsFirstRecord = false;
                                }
                                // This counts field reads, not records. A batch message therefore
                                // appears after every 100000 null-checked values. With two
                                // null-check fields, that is about every 50000 records.
                                Count++;

                                // write to feedback every n records
                                if (Count == 100000)
                                {
                                    Batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", Batch));
                                    Count = 0;
                                }
                            }

                            //Check date fields
                            foreach (KeyValuePair<int, String> s in DateFields)
                            {
                                // Dates from 1899 onward pass. Years 1753 to 1898 give a warning,
                                // and years before 1753 give an error. So 15/06/1700 is an error
                                // and 15/06/1850 is a warning. These messages always pass true as
                                // the first-record flag and do not clear IsFirstRecord.
                                if (!dr.IsDBNull(s.Key) && dr.GetDateTime(s.Key).Year < 1899)
                                {
                                    DateTime dtTemp = dr.GetDateTime(s.Key);
                                    if (dtTemp.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("addefld", dr, "Invalid date '" + dtTemp.ToString("dd/MM/yyyy") + "' in field '" + s.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("addefld", dr, "Suspect date '" + dtTemp.ToString("dd/MM/yyyy") + "' in field '" + s.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            //Check minimum and maximum values
                            Boolean ChangeToWarnings = (fields.Contains("state") && dr["state"].ToString() == "2");
                            // ChangeToWarnings is true only when a "state" column exists and its
                            // text is "2". In that case, empty-value findings for id, datecreated,
                            // datemodified and state are logged as warnings instead of errors. The
                            // ef_fldno range findings stay errors.
                            foreach (KeyValuePair<int, String> s in MinMaxValueFields)
                            {
                                // Fields whose value could not be read in the null check are not
                                // read again here.
                                if (!NullTestFailedFields.Contains(s.Value))
                                {
                                    switch (s.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                            {
                                                // A null id is always reported. A zero id counts as
                                                // empty only outside a pre-migration check.
                                                if (dr.IsDBNull(s.Key) || (dr.GetDecimalSafe(s.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (ChangeToWarnings) HealthCheckerFeedback.LogTableWarning("addefld", dr, "Field 'addefld.id' value is empty but should have a value", "id", "Id", IsFirstRecord);
                                                    else HealthCheckerFeedback.LogTableError("addefld", dr, "Field 'addefld.id' value is empty but should have a value", "id", "Id", IsFirstRecord);
                                                    IsFirstRecord = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as a null date.
                                                if (dr.IsDBNull(s.Key) || dr.GetDateTime(s.Key) == VariantBlankDate)
                                                {
                                                    if (ChangeToWarnings) HealthCheckerFeedback.LogTableWarning("addefld", dr, "Field 'addefld.datecreated' value is empty but should have a value", "id", "Id", IsFirstRecord);
                                                    else HealthCheckerFeedback.LogTableError("addefld", dr, "Field 'addefld.datecreated' value is empty but should have a value", "id", "Id", IsFirstRecord);
                                                    IsFirstRecord = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                            {
                                                if (dr.IsDBNull(s.Key) || dr.GetDateTime(s.Key) == VariantBlankDate)
                                                {
                                                    if (ChangeToWarnings) HealthCheckerFeedback.LogTableWarning("addefld", dr, "Field 'addefld.datemodified' value is empty but should have a value", "id", "Id", IsFirstRecord);
                                                    else HealthCheckerFeedback.LogTableError("addefld", dr, "Field 'addefld.datemodified' value is empty but should have a value", "id", "Id", IsFirstRecord);
                                                    IsFirstRecord = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNull))
                                            {
                                                // A state of zero counts as empty, just like a null
                                                // state.
                                                if (dr.IsDBNull(s.Key) || dr.GetInt16Safe(s.Key) == 0)
                                                {
                                                    if (ChangeToWarnings) HealthCheckerFeedback.LogTableWarning("addefld", dr, "Field 'addefld.state' value is empty but should have a value", "id", "Id", IsFirstRecord);
                                                    else HealthCheckerFeedback.LogTableError("addefld", dr, "Field 'addefld.state' value is empty but should have a value", "id", "Id", IsFirstRecord);
                                                    IsFirstRecord = false;
                                                }
                                            }
                                            break;

                                        case "ef_fldno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataLessThanMinimum))
                                            {
                                                if (!dr.IsDBNull(s.Key))
                                                {
                                                    decimal readValue = dr.GetDecimalSafe(s.Key);
                                                    decimal StorageLimit = -99;

                                                    // Zero is never reported, so an unset value passes.
                                                    // Any other value below -99 is an error; for
                                                    // example, -100 is reported and -99 is not.
                                                    if ((readValue != 0) && dr.FieldValueIsLess<decimal>(s.Key, StorageLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("addefld", dr, string.Format("Field 'addefld.ef_fldno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", readValue, StorageLimit), "id", "Id", IsFirstRecord);
                                                        IsFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataGreaterThanMaximum))
                                            {
                                                if (!dr.IsDBNull(s.Key))
                                                {
                                                    decimal EnteredValue = dr.GetDecimalSafe(s.Key);
                                                    decimal StorageLimit = 999;
                                                    // The allowed range is -99 to 999 inclusive. For
                                                    // example, 1000 is reported and 999 is not. As with
                                                    // the minimum, zero is skipped.
                                                    if ((EnteredValue != 0) && dr.FieldValueIsGreater<decimal>(s.Key, StorageLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("addefld", dr, string.Format("Field 'addefld.ef_fldno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", EnteredValue, StorageLimit), "id", "Id", IsFirstRecord);
                                                        IsFirstRecord = false;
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

                        // The reader is closed before the duplicate query opens a second reader on
                        // the same table.
                        dr.Close();
                        dr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.addefld,Summary,Invalid values");
                }

                //Check invalid duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addefld,Summary,Duplicates");

                    // A cancellation during the value scan also skips the duplicate query. The end
                    // time is still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not checked in a pre-migration check. This matches the
                        // way zero ids are accepted there.
                        if (!IsPreMigrationHealthCheck)
                        {
                            if (fields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                // Each returned row is one id value that occurs more than once.
                                // The count of occurrences is not used in the message.
                                OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM addefld GROUP BY id HAVING count(*) > 1", "addefld", "");
                                if (dr != null)
                                {
                                    int Count = 0;

                                    while (dr.Read())
                                    {
                                        // The first-record flag is true for the first duplicate
                                        // only. Because Count is reset at 100000, the flag becomes
                                        // true again after each 100000 duplicates. No batch
                                        // progress message is written in this loop.
                                        HealthCheckerFeedback.LogTableError("addefld", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (Count == 0));
                                        Count++;

                                        if (Count == 100000)
                                        {
                                            Count = 0;
                                        }
                                    }

                                    dr.Close();
                                    dr = null;
                                }
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addefld,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
