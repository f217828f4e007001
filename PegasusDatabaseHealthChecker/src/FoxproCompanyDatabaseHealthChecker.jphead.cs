using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_jphead()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jphead", "jphead", "Framework");

            // When the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("jphead"))
            {
                // Each check below is added only when its column exists, so tables with fewer
                // columns are checked without errors.
                string[] fieldNames = Database.GetAllFieldNames("jphead", "");

                // Zero Guids
                List<string> nullGuidFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Missing) && fieldNames.Contains("id")) nullGuidFields.Add("id");
                // Invalid Dates
                List<KeyValuePair<int, string>> badDates = new List<KeyValuePair<int, string>>();
                // The stored key is the reader ordinal (field index + 1), not the field index. It
                // must match the recno-first column order of the SELECT below.
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && fieldNames.Contains("datecreated")) badDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && fieldNames.Contains("datemodified")) badDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && fieldNames.Contains("sq_crdate")) badDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && fieldNames.Contains("sq_amdate")) badDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                // Variant blanks
                List<KeyValuePair<int, string>> checkNonNullFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) checkNonNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) checkNonNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) checkNonNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) checkNonNullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // checkNonNullFields is filled whatever rules are enabled. If id, datecreated,
                // datemodified or state exists, the table is scanned even when those rules are
                // off.
                if (nullGuidFields.Count > 0 || badDates.Count > 0 || checkNonNullFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "jphead" + ",Summary,Invalid values");

                    // RecNo() is selected first, so each table column sits one ordinal later in
                    // the reader than in fieldNames. This is why every ordinal above adds 1. For
                    // example, with datecreated at fieldNames index 3, Dr.GetDateTime(4) reads it.
                    System.Data.OleDb.OleDbDataReader Dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM " + "jphead", "jphead", "");
                    if (Dr != null)
                    {
                        int arrayIndex = 0;
                        bool firstOutputForTable = true;
                        int batchNumber = 0;
                        string strValue = string.Empty;

                        // Cancellation is checked before each row. The reader is still closed
                        // below when the loop stops early.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && Dr.Read())
                        {
                            List<string> fieldsWithErrors = new List<string>();
                            foreach (string field in nullGuidFields)
                            {
                                try
                                {
                                    //Store the value in a string before trying to use it
                                    strValue = Dr[field].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The provider's message is matched by prefix to give a
                                    // clearer reason when a stored decimal is too large for the
                                    // field.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))    // JUL2021 v19.4
                                        HealthCheckerFeedback.LogTableError("jphead", Dr, "Cannot read value from '" + "jphead" + "." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jf_profile", "Framework", firstOutputForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("jphead", Dr, "Cannot read value from '" + "jphead" + "." + field + "'. Reason: " + ex.Message + ".", "jf_profile", "Framework", firstOutputForTable);
                                    // Only this branch records the field for skipping by the
                                    // blank-value checks below.
                                    fieldsWithErrors.Add(field);
                                    firstOutputForTable = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("jphead", Dr, "Cannot read value from '" + "jphead" + "." + field + "'. Reason: " + ex.Message + ".", "jf_profile", "Framework", firstOutputForTable);
                                    firstOutputForTable = false;
                                }
                                // This counts field reads, not rows, and sends a progress message
                                // every 100000 reads. With only id being read, that is once every
                                // 100000 rows.
                                arrayIndex++;
                                if (arrayIndex == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    arrayIndex = 0;
                                }
                            }


                            foreach (KeyValuePair<int, string> field in badDates)
                            {
                                // Only non-null dates before 1899 are reported. Years before 1753
                                // are errors, and 1753 to 1898 are warnings.
                                if (!Dr.IsDBNull(field.Key) && Dr.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime date = Dr.GetDateTime(field.Key);
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jphead", Dr, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jphead", Dr, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // This is worked out per row. When the row's state reads "2", blank
                            // id, datecreated, datemodified and state values are logged as
                            // warnings instead of errors. It is only read when the column exists,
                            // because Dr["state"] would otherwise fail.
                            bool variantBlanksAsWarnings = fieldNames.Contains("state") && Dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> field in checkNonNullFields)
                            {
                                // A field whose value could not be read earlier in this row is not
                                // checked again, so one bad value yields one message.
                                if (!fieldsWithErrors.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValues))
                                            {
                                                // Outside a pre-migration check, a zero id counts as
                                                // blank as well as a null one. In a pre-migration
                                                // check, only null is reported.
                                                if (Dr.IsDBNull(field.Key) || (Dr.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (variantBlanksAsWarnings) HealthCheckerFeedback.LogTableWarning("jphead", Dr, "Field 'jphead.id' value is empty but should have a value", "jf_profile", "Framework", firstOutputForTable);
                                                    else HealthCheckerFeedback.LogTableError("jphead", Dr, "Field 'jphead.id' value is empty but should have a value", "jf_profile", "Framework", firstOutputForTable);
                                                    firstOutputForTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValues))
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // blank, the same as null.
                                                if (Dr.IsDBNull(field.Key) || Dr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (variantBlanksAsWarnings) HealthCheckerFeedback.LogTableWarning("jphead", Dr, "Field 'jphead.datecreated' value is empty but should have a value", "jf_profile", "Framework", firstOutputForTable);
                                                    else HealthCheckerFeedback.LogTableError("jphead", Dr, "Field 'jphead.datecreated' value is empty but should have a value", "jf_profile", "Framework", firstOutputForTable);
                                                    firstOutputForTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValues))
                                            {
                                                if (Dr.IsDBNull(field.Key) || Dr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (variantBlanksAsWarnings) HealthCheckerFeedback.LogTableWarning("jphead", Dr, "Field 'jphead.datemodified' value is empty but should have a value", "jf_profile", "Framework", firstOutputForTable);
                                                    else HealthCheckerFeedback.LogTableError("jphead", Dr, "Field 'jphead.datemodified' value is empty but should have a value", "jf_profile", "Framework", firstOutputForTable);
                                                    firstOutputForTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValues))
                                            {
                                                // A state of 0 is treated as blank.
                                                if (Dr.IsDBNull(field.Key) || Dr.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (variantBlanksAsWarnings) HealthCheckerFeedback.LogTableWarning("jphead", Dr, "Field 'jphead.state' value is empty but should have a value", "jf_profile", "Framework", firstOutputForTable);
                                                    else HealthCheckerFeedback.LogTableError("jphead", Dr, "Field 'jphead.state' value is empty but should have a value", "jf_profile", "Framework", firstOutputForTable);
                                                    firstOutputForTable = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        Dr.Close();
                        Dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "jphead" + ",Summary,Invalid values");
                }

                // OP-30343
                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "jphead" + ",Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jf_profile"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY with HAVING count(*) > 1 returns one row per duplicated
                        // jf_profile value, not one row per duplicate record.
                        System.Data.OleDb.OleDbDataReader DrDups = Database.GetDataReader("SELECT jf_profile, count(*) FROM " + "jphead" + " GROUP BY jf_profile HAVING count(*) > 1", "jphead", "");
                        if (DrDups != null)
                        {
                            int arrayIndex = 0;
                            while (DrDups.Read())
                            {
                                // The first-output flag is true for the first duplicate and again
                                // each time the counter wraps at 100000.
                                HealthCheckerFeedback.LogTableError("jphead", DrDups, "Duplicate values '" + DrDups.GetExpression("jf_profile") + "' found in 'jf_profile'. This should be unique.", "jf_profile", "Framework", arrayIndex == 0);

                                arrayIndex++;
                                if (arrayIndex == 100000) arrayIndex = 0;
                            }

                            DrDups.Close();
                            DrDups = null;
                        }
                        
                    }
                    // Duplicate ids are not reported in a pre-migration check, which matches the
                    // zero-id rule above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        System.Data.OleDb.OleDbDataReader DrDups = Database.GetDataReader("SELECT id, count(*) FROM " + "jphead" + " GROUP BY id HAVING count(*) > 1", "jphead", "");
                        if (DrDups != null)
                        {
                            int arrayIndex = 0;
                            while (DrDups.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jphead", DrDups, "Duplicate values '" + DrDups.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", arrayIndex == 0);

                                arrayIndex++;
                                if (arrayIndex == 100000) arrayIndex = 0;
                            }

                            DrDups.Close();
                            DrDups = null;
                        }
                        
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "jphead" + ",Summary,Duplicates");
                }
            }

            // This runs whether or not the table exists, so it always pairs with LogPhaseStart.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
