/*
 * Checks the zwximsdh table in a SQL Server company database and reports invalid values, duplicate
 * ids and orphaned batch references through HealthCheckerFeedback. One method runs up to three
 * passes: a full row scan for read errors, out-of-range dates, blank values and numeric range or
 * code problems, then a grouped duplicate-id query, then a left outer join against zwximb. Each
 * pass is gated by DoCheckRule and by whether the columns it needs exist. The scan stops early
 * when HealthCheckerFeedback.Result.ProcessCancelled is set. The phase start and end calls bracket
 * all of this output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Field lists are built from the live column names, so a column missing from this database
        /// is skipped rather than causing a read failure. Only the phase start and end are logged
        /// when the table itself does not exist.
        /// </summary>
        private void ValidateTable_zwximsdh()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zwximsdh", "zwximsdh", "PWX Order Header");

            if (Database.DoesTableExist("zwximsdh"))
            {
                // Every later step tests column presence against this array, and its index
                // positions are used as reader ordinals.
                string[] allFieldNames = Database.GetAllFieldNames("zwximsdh");

                // A field is added only when both the MandatoryFieldCheck rule is on and the
                // column exists. These fields are not tested for content; each is read once per
                // row to find values the provider cannot convert.
                var mandatoryFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldCheck) && allFieldNames.Contains("id")) mandatoryFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldCheck) && allFieldNames.Contains("zsh_btchid")) mandatoryFields.Add("zsh_btchid");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldCheck) && allFieldNames.Contains("zsh_exvat")) mandatoryFields.Add("zsh_exvat");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldCheck) && allFieldNames.Contains("zsh_status")) mandatoryFields.Add("zsh_status");

                // Each entry pairs a column ordinal with its name. The ordinal comes from
                // allFieldNames but is used on the reader of SELECT *, so this relies on both
                // listing columns in the same order.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldsCheck) && allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldsCheck) && allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldsCheck) && allFieldNames.Contains("zsh_date")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zsh_date"), "zsh_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldsCheck) && allFieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));

                // Unlike the two lists above, this one is filled without checking any rule. Each
                // switch case below checks its own rule (BlankValuesCheck, MinimumValueCheck,
                // MaximumValueCheck or CodeCheck), so one field can get several checks.
                var blankFields = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) blankFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) blankFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) blankFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) blankFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("zsh_exvat")) blankFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zsh_exvat"), "zsh_exvat"));
                if (allFieldNames.Contains("zsh_status")) blankFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("zsh_status"), "zsh_status"));
                
                // The scan runs whenever any of the six blank-check columns exists, even if no
                // rule that uses them is enabled.
                if (mandatoryFields.Count > 0 || dateFields.Count > 0 || blankFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdh,Summary,Invalid values");

                    // If no reader comes back, the row scan is skipped but the end time for this
                    // timing key is still logged.
                    System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT * FROM [zwximsdh]", "zwximsdh");
                    if (reader != null)
                    {
                        // readCount and batchCount only drive progress messages. firstError stays
                        // true until the first problem in this scan is logged, and it is passed to
                        // each logging call along with the message.
                        int readCount = 0;
                        bool firstError = true;
                        int batchCount = 0;
                        string batchValue = string.Empty;
                        
                        // Cancellation is checked before each row, so a cancelled run stops after
                        // the current row and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This collects the fields whose value could not be read in this row,
                            // so the switch below skips them instead of reading them again.
                            var readErrorFields = new List<string>();
                            foreach (var fieldName in mandatoryFields)
                            {
                                // Check for read error
                                try
                                {
                                    // Calling ToString makes the provider convert the stored
                                    // value, so a value it cannot convert throws here rather than
                                    // later.
                                    batchValue = reader[fieldName].ToString();
                                }
                                catch(InvalidOperationException ex)
                                {
                                    if(ex.Message.StartsWith("The provider could not determine the Decimal value")) // This is when the decimal value in the database can't fit into C# decimal type
                                        HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Cannot read value from 'zwximsdh." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Cannot read value from 'zwximsdh." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    // Only this branch records the field in readErrorFields, so
                                    // only InvalidOperationException failures suppress the later
                                    // checks for that field. A failure caught by the general
                                    // handler below is logged, and the later checks still run on
                                    // it.
                                    readErrorFields.Add(fieldName);
                                    firstError = false;
                                }
                                catch(Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Cannot read value from 'zwximsdh." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    firstError = false;
                                }

                                // This counts field reads, not rows. With all four mandatory
                                // fields present, the count reaches 100000 every 25000 rows, and
                                // each time a numbered batch message is logged.
                                readCount++;
                                if (readCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    readCount = 0;
                                }
                            }

                            foreach (var dateField in dateFields)
                            {
                                // NULL dates are skipped. Only dates before 1899 go on to be
                                // checked, so a date such as 15/06/1950 produces nothing.
                                if(!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    var dateTime = reader.GetDateTime(dateField.Key);
                                    // 1753 is the earliest year SQL Server's datetime type
                                    // accepts. A year of 1700 is logged as an error, while 1850 is
                                    // logged only as a suspect-date warning. These calls always
                                    // request immediate feedback instead of using firstError.
                                    if (dateTime.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Invalid date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwximsdh", reader, "Suspect date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                }
                            }

                            // The state column is read as text. Only a value of exactly "2" makes
                            // the blank-value problems below warnings; any other value, or a
                            // missing column, makes them errors.
                            bool stateIsNormal = allFieldNames.Contains("state") && reader["state"].ToString() == "2";
                            foreach (var blankField in blankFields)
                            {
                                if (!readErrorFields.Contains(blankField.Value))
                                {
                                    switch (blankField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesCheck))
                                            {
                                                // A NULL id or an id of 0 both count as empty.
                                                if(reader.IsDBNull(blankField.Key) || reader.GetInt32Safe(blankField.Key) == 0)
                                                {
                                                	if (stateIsNormal)
                                                   		HealthCheckerFeedback.LogTableWarning("zwximsdh", reader, "Field 'zwximsdh.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                	else
                                                   		HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Field 'zwximsdh.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                	firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesCheck))
                                            {
                                                // A date is empty if it is NULL or equals
                                                // VariantBlankDate. The datemodified case below uses
                                                // the same test.
                                                if(reader.IsDBNull(blankField.Key) || reader.GetDateTime(blankField.Key) == VariantBlankDate)
                                                {
                                                	if (stateIsNormal)
                                                    	HealthCheckerFeedback.LogTableWarning("zwximsdh", reader, "Field 'zwximsdh.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                	else
                                                    	HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Field 'zwximsdh.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                	firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesCheck))
                                            {
                                                if(reader.IsDBNull(blankField.Key) || reader.GetDateTime(blankField.Key) == VariantBlankDate)
                                                {
                                                	if (stateIsNormal)
                                                    	HealthCheckerFeedback.LogTableWarning("zwximsdh", reader, "Field 'zwximsdh.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                	else
                                                    	HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Field 'zwximsdh.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                	firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValuesCheck))
                                            {
                                                // A state of 0 counts as empty. For a row whose
                                                // state is 0, stateIsNormal is false, so this is
                                                // logged as an error.
                                                if(reader.IsDBNull(blankField.Key) || reader.GetInt16Safe(blankField.Key) == 0)
                                                {
                                                	if (stateIsNormal)
                                                    	HealthCheckerFeedback.LogTableWarning("zwximsdh", reader, "Field 'zwximsdh.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                	else
                                                    	HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Field 'zwximsdh.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                	firstError = false;
                                                }
                                            }
                                            break;
                                        case "zsh_exvat":
                                            // Zero and NULL skip both range checks because of the
                                            // != 0 and IsDBNull tests. Any breach of the range is
                                            // only a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if(!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal currentValue = reader.GetDecimalSafe(blankField.Key);
                                                    decimal minValue = -99999999999.00M;
                                                    // The stored value is compared with the minimum
                                                    // through the reader helper. For example,
                                                    // -100000000000 is below -99999999999.00 and is
                                                    // logged.
                                                    if (currentValue != 0 && reader.FieldValueIsLess(blankField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwximsdh", reader, string.Format("Field 'zwximsdh.zsh_exvat' value '{0}' is less than the expected minimum value '-99999999999' for this field", currentValue), "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if(!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal currentValue = reader.GetDecimalSafe(blankField.Key);
                                                    decimal maxValue = 999999999999.00M;
                                                    // For example, 1000000000000 exceeds 999999999999.00
                                                    // and is logged as a warning. The lower bound has
                                                    // eleven nines and the upper has twelve.
                                                    if (currentValue != 0 && reader.FieldValueIsGreater(blankField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwximsdh", reader, string.Format("Field 'zwximsdh.zsh_exvat' value '{0}' is greater than the expected maximum value '999999999999' for this field", currentValue), "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "zsh_status":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeCheck))
                                            {
                                                if(!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal currentValue = reader.GetDecimalSafe(blankField.Key);
                                                    // Only 0 and 1 are accepted as codes. A value of 5
                                                    // gets this warning but is inside the 0 to 9 range
                                                    // checked below, so it gets no range error.
                                                    if (currentValue != 0 && currentValue != 1)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwximsdh", reader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'zwximsdh." + blankField.Value + "'. Recognized codes are '0, 1'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if(!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal currentValue = reader.GetDecimalSafe(blankField.Key);
                                                    // Unlike zsh_exvat, breaches of this field's range
                                                    // are logged as errors. A value of -1 gets both the
                                                    // unrecognized-code warning and this minimum error.
                                                    decimal minValue = 00;
                                                    if (currentValue != 0 && reader.FieldValueIsLess(blankField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwximsdh", reader, string.Format("Field 'zwximsdh.zsh_status' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", currentValue), "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if(!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal currentValue = reader.GetDecimalSafe(blankField.Key);
                                                    // A value of 12 gets both the unrecognized-code
                                                    // warning and this maximum error, because it is
                                                    // outside the codes and above 9.
                                                    decimal maxValue = 9;
                                                    if (currentValue != 0 && reader.FieldValueIsGreater(blankField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwximsdh", reader, string.Format("Field 'zwximsdh.zsh_status' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", currentValue), "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate and orphan passes open their
                        // own readers on the same Database object.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdh,Summary,Invalid values");
                }

                // The start and end times for duplicates are logged whenever the rule is on, even
                // if the pass is then skipped for cancellation or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdh,Summary,Duplicates");

                    if(!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that appears more than once, so five
                        // rows sharing one id produce a single message.
                        System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [zwximsdh] GROUP BY [id] HAVING count(*) > 1", "zwximsdh");
                        if (reader != null)
                        {
                            int readCount = 0;
                            while (reader.Read())
                            {
                                // Immediate feedback is requested when readCount is 0. Because of
                                // the reset below, that happens for the 1st row, then again for
                                // the 100001st, and so on.
                                HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", doGiveImmediateFeedback: readCount == 0);

                                readCount++;
                                if (readCount == 100000) readCount = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

					HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdh,Summary,Duplicates");
                }

                // This pass needs zsh_btchid here and an id column in zwximb. If zwximb has no id
                // column, only the timing entries are logged.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanRecordCheck))
                {
                    if(!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("zsh_btchid"))
                    {
						HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdh,zwximb,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The second argument to GetAllFieldNames names the table being checked,
                        // alongside the zwximb table whose columns are fetched.
                        var parentTableFields = Database.GetAllFieldNames("zwximb", "zwximsdh");
                        if(parentTableFields.Contains("id"))
                        {
                            // The left join keeps child rows with no parent whose id equals
                            // zsh_btchid. A zsh_btchid of 0 is excluded, so zero is not reported
                            // as a broken reference.
                            System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [zwximsdh] child LEFT OUTER JOIN [zwximb] parent on child.[zsh_btchid] = parent.[id] where parent.[id] is null and (child.[zsh_btchid] <> (0)) ", "zwximsdh");
                            if (reader != null)
                            {
                                int readCount = 0;
                                while (reader.Read())
                                {
                                    // The message shows the foreign key value itself, formatted by
                                    // ToKeyDisplayText. The Unique ID column identifies the child
                                    // row.
                                    HealthCheckerFeedback.LogTableError("zwximsdh", reader, "Referential integrity issue. No matching record can be found in 'zwximb' for foreign key '" + reader["zsh_btchid"].ToKeyDisplayText() + "'", "id", "Unique ID", doGiveImmediateFeedback: readCount == 0);

                                    readCount++;
                                    if (readCount == 100000) readCount = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        
                        // This end time is inside the column and cancellation test, so it pairs
                        // with the start time logged above.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdh,zwximb,Orphans");
                    }
                    
					 HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdh,Orphans");
                }
            }

            // This closes the phase opened by LogPhaseStart. It runs even when the table does not
            // exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
