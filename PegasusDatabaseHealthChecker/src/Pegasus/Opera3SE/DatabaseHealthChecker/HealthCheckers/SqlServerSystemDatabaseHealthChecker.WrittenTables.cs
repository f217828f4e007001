// Written for this build: the ValidateTable_* methods that ValidateAllTables calls for this class
// and no piece of the project holds. Each follows the pattern of its siblings (unreadable numbers,
// very old dates, empty id/datecreated/datemodified/state, duplicate ids); the number and date
// fields come from the table's ORM model in part 028 where there is one.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker
    {
        /// <summary>
        /// Validate the Opera 3 'adderpt' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_adderpt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table adderpt", "adderpt", "Report email details");

            if (Database.DoesTableExist("adderpt"))
            {
                string[] fields = Database.GetAllFieldNames("adderpt");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("er_verdgts")) numericFields.Add("er_verdgts");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.adderpt,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [adderpt]", "adderpt");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        int batch = 0;
                        bool firstPassFail = true;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            var unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    dr[field].ToString();
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("adderpt", dr, "Cannot read value from 'adderpt." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("adderpt", dr, "Cannot read value from 'adderpt." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    unreadableFields.Add(field);
                                    firstPassFail = false;
                                }
                            }

                            rowNo++;
                            if (rowNo == 100000)
                            {
                                batch++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                rowNo = 0;
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899 && dr.GetDateTime(dateField.Key) != VariantBlankDate)
                                {
                                    DateTime oldDate = dr.GetDateTime(dateField.Key);
                                    if (oldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("adderpt", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("adderpt", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a deleted row, whose empty fields are only warned about.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> emptyField in emptyFields.Where(f => !unreadableFields.Contains(f.Value)))
                            {
                                bool isEmpty = dr.IsDBNull(emptyField.Key);
                                if (!isEmpty && emptyField.Value == "id") isEmpty = dr.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck;
                                if (!isEmpty && emptyField.Value == "state") isEmpty = dr.GetInt16Safe(emptyField.Key) == 0;
                                if (!isEmpty && (emptyField.Value == "datecreated" || emptyField.Value == "datemodified")) isEmpty = dr.GetDateTime(emptyField.Key) == VariantBlankDate;
                                if (isEmpty)
                                {
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("adderpt", dr, "Field 'adderpt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("adderpt", dr, "Field 'adderpt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.adderpt,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.adderpt,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [adderpt] GROUP BY [id] HAVING count(*) > 1", "adderpt");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("adderpt", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.adderpt,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'frwcntry' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_frwcntry()
        {
            HealthCheckerFeedback.LogPhaseStart("Table frwcntry", "frwcntry", "Countries");

            if (Database.DoesTableExist("frwcntry"))
            {
                string[] fields = Database.GetAllFieldNames("frwcntry");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwcntry,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [frwcntry]", "frwcntry");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        int batch = 0;
                        bool firstPassFail = true;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            var unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    dr[field].ToString();
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwcntry", dr, "Cannot read value from 'frwcntry." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwcntry", dr, "Cannot read value from 'frwcntry." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    unreadableFields.Add(field);
                                    firstPassFail = false;
                                }
                            }

                            rowNo++;
                            if (rowNo == 100000)
                            {
                                batch++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                rowNo = 0;
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899 && dr.GetDateTime(dateField.Key) != VariantBlankDate)
                                {
                                    DateTime oldDate = dr.GetDateTime(dateField.Key);
                                    if (oldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwcntry", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwcntry", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a deleted row, whose empty fields are only warned about.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> emptyField in emptyFields.Where(f => !unreadableFields.Contains(f.Value)))
                            {
                                bool isEmpty = dr.IsDBNull(emptyField.Key);
                                if (!isEmpty && emptyField.Value == "id") isEmpty = dr.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck;
                                if (!isEmpty && emptyField.Value == "state") isEmpty = dr.GetInt16Safe(emptyField.Key) == 0;
                                if (!isEmpty && (emptyField.Value == "datecreated" || emptyField.Value == "datemodified")) isEmpty = dr.GetDateTime(emptyField.Key) == VariantBlankDate;
                                if (isEmpty)
                                {
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("frwcntry", dr, "Field 'frwcntry." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwcntry", dr, "Field 'frwcntry." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwcntry,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwcntry,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [frwcntry] GROUP BY [id] HAVING count(*) > 1", "frwcntry");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("frwcntry", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwcntry,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'frwnml' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_frwnml()
        {
            HealthCheckerFeedback.LogPhaseStart("Table frwnml", "frwnml", "Min and living wages");

            if (Database.DoesTableExist("frwnml"))
            {
                string[] fields = Database.GetAllFieldNames("frwnml");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wmw_fromag")) numericFields.Add("wmw_fromag");
                    if (fields.Contains("wmw_toag")) numericFields.Add("wmw_toag");
                    if (fields.Contains("wmw_status")) numericFields.Add("wmw_status");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("wmw_dtfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wmw_dtfr"), "wmw_dtfr"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwnml,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [frwnml]", "frwnml");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        int batch = 0;
                        bool firstPassFail = true;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            var unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    dr[field].ToString();
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwnml", dr, "Cannot read value from 'frwnml." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwnml", dr, "Cannot read value from 'frwnml." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    unreadableFields.Add(field);
                                    firstPassFail = false;
                                }
                            }

                            rowNo++;
                            if (rowNo == 100000)
                            {
                                batch++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                rowNo = 0;
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899 && dr.GetDateTime(dateField.Key) != VariantBlankDate)
                                {
                                    DateTime oldDate = dr.GetDateTime(dateField.Key);
                                    if (oldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("frwnml", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwnml", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a deleted row, whose empty fields are only warned about.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> emptyField in emptyFields.Where(f => !unreadableFields.Contains(f.Value)))
                            {
                                bool isEmpty = dr.IsDBNull(emptyField.Key);
                                if (!isEmpty && emptyField.Value == "id") isEmpty = dr.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck;
                                if (!isEmpty && emptyField.Value == "state") isEmpty = dr.GetInt16Safe(emptyField.Key) == 0;
                                if (!isEmpty && (emptyField.Value == "datecreated" || emptyField.Value == "datemodified")) isEmpty = dr.GetDateTime(emptyField.Key) == VariantBlankDate;
                                if (isEmpty)
                                {
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("frwnml", dr, "Field 'frwnml." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwnml", dr, "Field 'frwnml." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwnml,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwnml,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [frwnml] GROUP BY [id] HAVING count(*) > 1", "frwnml");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("frwnml", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwnml,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'seqaort' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_seqaort()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqaort", "seqaort", "seqaort");

            if (Database.DoesTableExist("seqaort"))
            {
                string[] fields = Database.GetAllFieldNames("seqaort");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("war_type")) numericFields.Add("war_type");
                    if (fields.Contains("war_band")) numericFields.Add("war_band");
                    if (fields.Contains("war_rate")) numericFields.Add("war_rate");
                    if (fields.Contains("war_rmdr")) numericFields.Add("war_rmdr");
                    if (fields.Contains("war_min")) numericFields.Add("war_min");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("war_fromdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("war_fromdt"), "war_fromdt"));
                    if (fields.Contains("war_todt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("war_todt"), "war_todt"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqaort,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [seqaort]", "seqaort");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        int batch = 0;
                        bool firstPassFail = true;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            var unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    dr[field].ToString();
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqaort", dr, "Cannot read value from 'seqaort." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqaort", dr, "Cannot read value from 'seqaort." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    unreadableFields.Add(field);
                                    firstPassFail = false;
                                }
                            }

                            rowNo++;
                            if (rowNo == 100000)
                            {
                                batch++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                rowNo = 0;
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899 && dr.GetDateTime(dateField.Key) != VariantBlankDate)
                                {
                                    DateTime oldDate = dr.GetDateTime(dateField.Key);
                                    if (oldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqaort", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqaort", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a deleted row, whose empty fields are only warned about.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> emptyField in emptyFields.Where(f => !unreadableFields.Contains(f.Value)))
                            {
                                bool isEmpty = dr.IsDBNull(emptyField.Key);
                                if (!isEmpty && emptyField.Value == "id") isEmpty = dr.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck;
                                if (!isEmpty && emptyField.Value == "state") isEmpty = dr.GetInt16Safe(emptyField.Key) == 0;
                                if (!isEmpty && (emptyField.Value == "datecreated" || emptyField.Value == "datemodified")) isEmpty = dr.GetDateTime(emptyField.Key) == VariantBlankDate;
                                if (isEmpty)
                                {
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("seqaort", dr, "Field 'seqaort." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqaort", dr, "Field 'seqaort." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqaort,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqaort,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [seqaort] GROUP BY [id] HAVING count(*) > 1", "seqaort");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("seqaort", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqaort,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'seqforms' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_seqforms()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqforms", "seqforms", "Persistence info");

            if (Database.DoesTableExist("seqforms"))
            {
                string[] fields = Database.GetAllFieldNames("seqforms");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("per_top")) numericFields.Add("per_top");
                    if (fields.Contains("per_left")) numericFields.Add("per_left");
                    if (fields.Contains("per_height")) numericFields.Add("per_height");
                    if (fields.Contains("per_width")) numericFields.Add("per_width");
                    if (fields.Contains("per_dockpos")) numericFields.Add("per_dockpos");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("lastused")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lastused"), "lastused"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqforms,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [seqforms]", "seqforms");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        int batch = 0;
                        bool firstPassFail = true;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            var unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    dr[field].ToString();
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqforms", dr, "Cannot read value from 'seqforms." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqforms", dr, "Cannot read value from 'seqforms." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    unreadableFields.Add(field);
                                    firstPassFail = false;
                                }
                            }

                            rowNo++;
                            if (rowNo == 100000)
                            {
                                batch++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                rowNo = 0;
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899 && dr.GetDateTime(dateField.Key) != VariantBlankDate)
                                {
                                    DateTime oldDate = dr.GetDateTime(dateField.Key);
                                    if (oldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqforms", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqforms", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a deleted row, whose empty fields are only warned about.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> emptyField in emptyFields.Where(f => !unreadableFields.Contains(f.Value)))
                            {
                                bool isEmpty = dr.IsDBNull(emptyField.Key);
                                if (!isEmpty && emptyField.Value == "id") isEmpty = dr.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck;
                                if (!isEmpty && emptyField.Value == "state") isEmpty = dr.GetInt16Safe(emptyField.Key) == 0;
                                if (!isEmpty && (emptyField.Value == "datecreated" || emptyField.Value == "datemodified")) isEmpty = dr.GetDateTime(emptyField.Key) == VariantBlankDate;
                                if (isEmpty)
                                {
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("seqforms", dr, "Field 'seqforms." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqforms", dr, "Field 'seqforms." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqforms,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqforms,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [seqforms] GROUP BY [id] HAVING count(*) > 1", "seqforms");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("seqforms", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqforms,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'seqpeopl' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_seqpeopl()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqpeopl", "seqpeopl", "seqpeopl");

            if (Database.DoesTableExist("seqpeopl"))
            {
                string[] fields = Database.GetAllFieldNames("seqpeopl");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqpeopl,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [seqpeopl]", "seqpeopl");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        int batch = 0;
                        bool firstPassFail = true;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            var unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    dr[field].ToString();
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqpeopl", dr, "Cannot read value from 'seqpeopl." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqpeopl", dr, "Cannot read value from 'seqpeopl." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    unreadableFields.Add(field);
                                    firstPassFail = false;
                                }
                            }

                            rowNo++;
                            if (rowNo == 100000)
                            {
                                batch++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                rowNo = 0;
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899 && dr.GetDateTime(dateField.Key) != VariantBlankDate)
                                {
                                    DateTime oldDate = dr.GetDateTime(dateField.Key);
                                    if (oldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqpeopl", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqpeopl", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a deleted row, whose empty fields are only warned about.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> emptyField in emptyFields.Where(f => !unreadableFields.Contains(f.Value)))
                            {
                                bool isEmpty = dr.IsDBNull(emptyField.Key);
                                if (!isEmpty && emptyField.Value == "id") isEmpty = dr.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck;
                                if (!isEmpty && emptyField.Value == "state") isEmpty = dr.GetInt16Safe(emptyField.Key) == 0;
                                if (!isEmpty && (emptyField.Value == "datecreated" || emptyField.Value == "datemodified")) isEmpty = dr.GetDateTime(emptyField.Key) == VariantBlankDate;
                                if (isEmpty)
                                {
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("seqpeopl", dr, "Field 'seqpeopl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqpeopl", dr, "Field 'seqpeopl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqpeopl,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqpeopl,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [seqpeopl] GROUP BY [id] HAVING count(*) > 1", "seqpeopl");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("seqpeopl", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqpeopl,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'seqpwxns' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_seqpwxns()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqpwxns", "seqpwxns", "seqpwxns");

            if (Database.DoesTableExist("seqpwxns"))
            {
                string[] fields = Database.GetAllFieldNames("seqpwxns");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqpwxns,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [seqpwxns]", "seqpwxns");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        int batch = 0;
                        bool firstPassFail = true;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            var unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    dr[field].ToString();
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqpwxns", dr, "Cannot read value from 'seqpwxns." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqpwxns", dr, "Cannot read value from 'seqpwxns." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    unreadableFields.Add(field);
                                    firstPassFail = false;
                                }
                            }

                            rowNo++;
                            if (rowNo == 100000)
                            {
                                batch++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                rowNo = 0;
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899 && dr.GetDateTime(dateField.Key) != VariantBlankDate)
                                {
                                    DateTime oldDate = dr.GetDateTime(dateField.Key);
                                    if (oldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqpwxns", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqpwxns", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a deleted row, whose empty fields are only warned about.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> emptyField in emptyFields.Where(f => !unreadableFields.Contains(f.Value)))
                            {
                                bool isEmpty = dr.IsDBNull(emptyField.Key);
                                if (!isEmpty && emptyField.Value == "id") isEmpty = dr.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck;
                                if (!isEmpty && emptyField.Value == "state") isEmpty = dr.GetInt16Safe(emptyField.Key) == 0;
                                if (!isEmpty && (emptyField.Value == "datecreated" || emptyField.Value == "datemodified")) isEmpty = dr.GetDateTime(emptyField.Key) == VariantBlankDate;
                                if (isEmpty)
                                {
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("seqpwxns", dr, "Field 'seqpwxns." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqpwxns", dr, "Field 'seqpwxns." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqpwxns,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqpwxns,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [seqpwxns] GROUP BY [id] HAVING count(*) > 1", "seqpwxns");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("seqpwxns", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqpwxns,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'sequrmap' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_sequrmap()
        {
            HealthCheckerFeedback.LogPhaseStart("Table sequrmap", "sequrmap", "System User Role Map");

            if (Database.DoesTableExist("sequrmap"))
            {
                string[] fields = Database.GetAllFieldNames("sequrmap");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("userid")) numericFields.Add("userid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequrmap,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [sequrmap]", "sequrmap");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        int batch = 0;
                        bool firstPassFail = true;

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            var unreadableFields = new List<string>();
                            foreach (string field in numericFields)
                            {
                                try
                                {
                                    dr[field].ToString();
                                }
                                catch (Exception exc)
                                {
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sequrmap", dr, "Cannot read value from 'sequrmap." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("sequrmap", dr, "Cannot read value from 'sequrmap." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
                                    unreadableFields.Add(field);
                                    firstPassFail = false;
                                }
                            }

                            rowNo++;
                            if (rowNo == 100000)
                            {
                                batch++;
                                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                rowNo = 0;
                            }

                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899 && dr.GetDateTime(dateField.Key) != VariantBlankDate)
                                {
                                    DateTime oldDate = dr.GetDateTime(dateField.Key);
                                    if (oldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sequrmap", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sequrmap", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks a deleted row, whose empty fields are only warned about.
                            bool isDeleted = fields.Contains("state") && dr["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> emptyField in emptyFields.Where(f => !unreadableFields.Contains(f.Value)))
                            {
                                bool isEmpty = dr.IsDBNull(emptyField.Key);
                                if (!isEmpty && emptyField.Value == "id") isEmpty = dr.GetDecimalSafe(emptyField.Key) == 0 && !IsPreMigrationHealthCheck;
                                if (!isEmpty && emptyField.Value == "state") isEmpty = dr.GetInt16Safe(emptyField.Key) == 0;
                                if (!isEmpty && (emptyField.Value == "datecreated" || emptyField.Value == "datemodified")) isEmpty = dr.GetDateTime(emptyField.Key) == VariantBlankDate;
                                if (isEmpty)
                                {
                                    if (isDeleted)
                                        HealthCheckerFeedback.LogTableWarning("sequrmap", dr, "Field 'sequrmap." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("sequrmap", dr, "Field 'sequrmap." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequrmap,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequrmap,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [sequrmap] GROUP BY [id] HAVING count(*) > 1", "sequrmap");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("sequrmap", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequrmap,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
