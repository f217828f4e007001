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
    internal partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Validate the Opera 3 'abfunc' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_abfunc()
        {
            HealthCheckerFeedback.LogPhaseStart("Table abfunc", "abfunc", "abfunc");

            if (Database.DoesTableExist("abfunc"))
            {
                string[] fields = Database.GetAllFieldNames("abfunc");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abfunc,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [abfunc]", "abfunc");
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
                                        HealthCheckerFeedback.LogTableError("abfunc", dr, "Cannot read value from 'abfunc." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("abfunc", dr, "Cannot read value from 'abfunc." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("abfunc", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("abfunc", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("abfunc", dr, "Field 'abfunc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("abfunc", dr, "Field 'abfunc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.abfunc,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abfunc,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [abfunc] GROUP BY [id] HAVING count(*) > 1", "abfunc");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("abfunc", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.abfunc,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'abprms' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_abprms()
        {
            HealthCheckerFeedback.LogPhaseStart("Table abprms", "abprms", "abprms");

            if (Database.DoesTableExist("abprms"))
            {
                string[] fields = Database.GetAllFieldNames("abprms");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("am_parm")) numericFields.Add("am_parm");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abprms,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [abprms]", "abprms");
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
                                        HealthCheckerFeedback.LogTableError("abprms", dr, "Cannot read value from 'abprms." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("abprms", dr, "Cannot read value from 'abprms." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("abprms", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("abprms", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("abprms", dr, "Field 'abprms." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("abprms", dr, "Field 'abprms." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.abprms,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abprms,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [abprms] GROUP BY [id] HAVING count(*) > 1", "abprms");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("abprms", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.abprms,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'absoft' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_absoft()
        {
            HealthCheckerFeedback.LogPhaseStart("Table absoft", "absoft", "ECB Software Names");

            if (Database.DoesTableExist("absoft"))
            {
                string[] fields = Database.GetAllFieldNames("absoft");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.absoft,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [absoft]", "absoft");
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
                                        HealthCheckerFeedback.LogTableError("absoft", dr, "Cannot read value from 'absoft." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("absoft", dr, "Cannot read value from 'absoft." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("absoft", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("absoft", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("absoft", dr, "Field 'absoft." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("absoft", dr, "Field 'absoft." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.absoft,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.absoft,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [absoft] GROUP BY [id] HAVING count(*) > 1", "absoft");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("absoft", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.absoft,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'ahpout' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ahpout()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ahpout", "ahpout", "ECB Payment Headers");

            if (Database.DoesTableExist("ahpout"))
            {
                string[] fields = Database.GetAllFieldNames("ahpout");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("ao_fcval")) numericFields.Add("ao_fcval");
                    if (fields.Contains("ao_fcdec")) numericFields.Add("ao_fcdec");
                    if (fields.Contains("ao_home")) numericFields.Add("ao_home");
                    if (fields.Contains("ao_totdeb")) numericFields.Add("ao_totdeb");
                    if (fields.Contains("ao_payid")) numericFields.Add("ao_payid");
                    if (fields.Contains("ao_batchid")) numericFields.Add("ao_batchid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("ao_stdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ao_stdate"), "ao_stdate"));
                    if (fields.Contains("ao_actpay")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ao_actpay"), "ao_actpay"));
                    if (fields.Contains("ao_raised")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ao_raised"), "ao_raised"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ahpout,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [ahpout]", "ahpout");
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
                                        HealthCheckerFeedback.LogTableError("ahpout", dr, "Cannot read value from 'ahpout." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ahpout", dr, "Cannot read value from 'ahpout." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ahpout", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ahpout", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ahpout", dr, "Field 'ahpout." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ahpout", dr, "Field 'ahpout." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ahpout,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ahpout,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [ahpout] GROUP BY [id] HAVING count(*) > 1", "ahpout");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ahpout", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ahpout,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'cbatse' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_cbatse()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cbatse", "cbatse", "cbatse");

            if (Database.DoesTableExist("cbatse"))
            {
                string[] fields = Database.GetAllFieldNames("cbatse");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cbatse,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [cbatse]", "cbatse");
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
                                        HealthCheckerFeedback.LogTableError("cbatse", dr, "Cannot read value from 'cbatse." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cbatse", dr, "Cannot read value from 'cbatse." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("cbatse", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cbatse", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("cbatse", dr, "Field 'cbatse." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cbatse", dr, "Field 'cbatse." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cbatse,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cbatse,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [cbatse] GROUP BY [id] HAVING count(*) > 1", "cbatse");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("cbatse", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cbatse,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'ccarr' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ccarr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ccarr", "ccarr", "ccarr");

            if (Database.DoesTableExist("ccarr"))
            {
                string[] fields = Database.GetAllFieldNames("ccarr");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ccarr,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [ccarr]", "ccarr");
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
                                        HealthCheckerFeedback.LogTableError("ccarr", dr, "Cannot read value from 'ccarr." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ccarr", dr, "Cannot read value from 'ccarr." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ccarr", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ccarr", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ccarr", dr, "Field 'ccarr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ccarr", dr, "Field 'ccarr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ccarr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ccarr,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [ccarr] GROUP BY [id] HAVING count(*) > 1", "ccarr");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ccarr", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ccarr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'clndcg' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_clndcg()
        {
            HealthCheckerFeedback.LogPhaseStart("Table clndcg", "clndcg", "Stock LC Groups");

            if (Database.DoesTableExist("clndcg"))
            {
                string[] fields = Database.GetAllFieldNames("clndcg");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.clndcg,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [clndcg]", "clndcg");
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
                                        HealthCheckerFeedback.LogTableError("clndcg", dr, "Cannot read value from 'clndcg." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("clndcg", dr, "Cannot read value from 'clndcg." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("clndcg", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("clndcg", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("clndcg", dr, "Field 'clndcg." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("clndcg", dr, "Field 'clndcg." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.clndcg,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.clndcg,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [clndcg] GROUP BY [id] HAVING count(*) > 1", "clndcg");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("clndcg", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.clndcg,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'cname' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_cname()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cname", "cname", "Names (Stk)");

            if (Database.DoesTableExist("cname"))
            {
                string[] fields = Database.GetAllFieldNames("cname");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("cn_sell")) numericFields.Add("cn_sell");
                    if (fields.Contains("cn_cost")) numericFields.Add("cn_cost");
                    if (fields.Contains("cn_lcost")) numericFields.Add("cn_lcost");
                    if (fields.Contains("cn_ssell")) numericFields.Add("cn_ssell");
                    if (fields.Contains("cn_nsell")) numericFields.Add("cn_nsell");
                    if (fields.Contains("cn_unitw")) numericFields.Add("cn_unitw");
                    if (fields.Contains("cn_unitv")) numericFields.Add("cn_unitv");
                    if (fields.Contains("cn_ntmass")) numericFields.Add("cn_ntmass");
                    if (fields.Contains("cn_instock")) numericFields.Add("cn_instock");
                    if (fields.Contains("cn_freest")) numericFields.Add("cn_freest");
                    if (fields.Contains("cn_alloc")) numericFields.Add("cn_alloc");
                    if (fields.Contains("cn_onorder")) numericFields.Add("cn_onorder");
                    if (fields.Contains("cn_saleord")) numericFields.Add("cn_saleord");
                    if (fields.Contains("cn_supunit")) numericFields.Add("cn_supunit");
                    if (fields.Contains("cn_pacsize")) numericFields.Add("cn_pacsize");
                    if (fields.Contains("cn_matcost")) numericFields.Add("cn_matcost");
                    if (fields.Contains("cn_labcost")) numericFields.Add("cn_labcost");
                    if (fields.Contains("cn_woalloc")) numericFields.Add("cn_woalloc");
                    if (fields.Contains("cn_workord")) numericFields.Add("cn_workord");
                    if (fields.Contains("cn_compwip")) numericFields.Add("cn_compwip");
                    if (fields.Contains("cn_mantime")) numericFields.Add("cn_mantime");
                    if (fields.Contains("cn_assmmin")) numericFields.Add("cn_assmmin");
                    if (fields.Contains("cn_lc")) numericFields.Add("cn_lc");
                    if (fields.Contains("cn_llc")) numericFields.Add("cn_llc");
                    if (fields.Contains("cn_grossw")) numericFields.Add("cn_grossw");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cname,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [cname]", "cname");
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
                                        HealthCheckerFeedback.LogTableError("cname", dr, "Cannot read value from 'cname." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cname", dr, "Cannot read value from 'cname." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("cname", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cname", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("cname", dr, "Field 'cname." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cname", dr, "Field 'cname." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cname,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cname,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [cname] GROUP BY [id] HAVING count(*) > 1", "cname");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("cname", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cname,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'cwcat' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_cwcat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cwcat", "cwcat", "cwcat");

            if (Database.DoesTableExist("cwcat"))
            {
                string[] fields = Database.GetAllFieldNames("cwcat");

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
                    if (fields.Contains("cg_lupdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cg_lupdate"), "cg_lupdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cwcat,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [cwcat]", "cwcat");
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
                                        HealthCheckerFeedback.LogTableError("cwcat", dr, "Cannot read value from 'cwcat." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cwcat", dr, "Cannot read value from 'cwcat." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("cwcat", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cwcat", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("cwcat", dr, "Field 'cwcat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cwcat", dr, "Field 'cwcat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cwcat,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cwcat,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [cwcat] GROUP BY [id] HAVING count(*) > 1", "cwcat");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("cwcat", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cwcat,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dauth' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dauth()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dauth", "dauth", "dauth");

            if (Database.DoesTableExist("dauth"))
            {
                string[] fields = Database.GetAllFieldNames("dauth");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("da_amount")) numericFields.Add("da_amount");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dauth,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dauth]", "dauth");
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
                                        HealthCheckerFeedback.LogTableError("dauth", dr, "Cannot read value from 'dauth." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dauth", dr, "Cannot read value from 'dauth." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dauth", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dauth", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dauth", dr, "Field 'dauth." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dauth", dr, "Field 'dauth." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dauth,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dauth,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dauth] GROUP BY [id] HAVING count(*) > 1", "dauth");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dauth", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dauth,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'ddept' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ddept()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ddept", "ddept", "ddept");

            if (Database.DoesTableExist("ddept"))
            {
                string[] fields = Database.GetAllFieldNames("ddept");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ddept,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [ddept]", "ddept");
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
                                        HealthCheckerFeedback.LogTableError("ddept", dr, "Cannot read value from 'ddept." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ddept", dr, "Cannot read value from 'ddept." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ddept", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ddept", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ddept", dr, "Field 'ddept." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ddept", dr, "Field 'ddept." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ddept,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ddept,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [ddept] GROUP BY [id] HAVING count(*) > 1", "ddept");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ddept", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ddept,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmactres' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmactres()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmactres", "dmactres", "Activity Results");

            if (Database.DoesTableExist("dmactres"))
            {
                string[] fields = Database.GetAllFieldNames("dmactres");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmactres,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmactres]", "dmactres");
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
                                        HealthCheckerFeedback.LogTableError("dmactres", dr, "Cannot read value from 'dmactres." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmactres", dr, "Cannot read value from 'dmactres." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmactres", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmactres", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmactres", dr, "Field 'dmactres." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmactres", dr, "Field 'dmactres." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactres,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmactres,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmactres] GROUP BY [id] HAVING count(*) > 1", "dmactres");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmactres", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactres,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmcbal' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmcbal()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcbal", "dmcbal", "Contract Balances");

            if (Database.DoesTableExist("dmcbal"))
            {
                string[] fields = Database.GetAllFieldNames("dmcbal");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("servid")) numericFields.Add("servid");
                    if (fields.Contains("poval")) numericFields.Add("poval");
                    if (fields.Contains("callcount")) numericFields.Add("callcount");
                    if (fields.Contains("hourcount")) numericFields.Add("hourcount");
                    if (fields.Contains("roundmins")) numericFields.Add("roundmins");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("startdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("startdate"), "startdate"));
                    if (fields.Contains("enddate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("enddate"), "enddate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcbal,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmcbal]", "dmcbal");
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
                                        HealthCheckerFeedback.LogTableError("dmcbal", dr, "Cannot read value from 'dmcbal." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcbal", dr, "Cannot read value from 'dmcbal." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmcbal", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcbal", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmcbal", dr, "Field 'dmcbal." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcbal", dr, "Field 'dmcbal." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcbal,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcbal,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmcbal] GROUP BY [id] HAVING count(*) > 1", "dmcbal");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmcbal", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcbal,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmchanges' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmchanges()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmchanges", "dmchanges", "Table Changes");

            if (Database.DoesTableExist("dmchanges"))
            {
                string[] fields = Database.GetAllFieldNames("dmchanges");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("primarykey")) numericFields.Add("primarykey");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("timestamp")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("timestamp"), "timestamp"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmchanges,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmchanges]", "dmchanges");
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
                                        HealthCheckerFeedback.LogTableError("dmchanges", dr, "Cannot read value from 'dmchanges." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmchanges", dr, "Cannot read value from 'dmchanges." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmchanges", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmchanges", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmchanges", dr, "Field 'dmchanges." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmchanges", dr, "Field 'dmchanges." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmchanges,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmchanges,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmchanges] GROUP BY [id] HAVING count(*) > 1", "dmchanges");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmchanges", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmchanges,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmchglog' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmchglog()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmchglog", "dmchglog", "Rem, Contact Change");

            if (Database.DoesTableExist("dmchglog"))
            {
                string[] fields = Database.GetAllFieldNames("dmchglog");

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
                    if (fields.Contains("timestamp")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("timestamp"), "timestamp"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmchglog,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmchglog]", "dmchglog");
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
                                        HealthCheckerFeedback.LogTableError("dmchglog", dr, "Cannot read value from 'dmchglog." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmchglog", dr, "Cannot read value from 'dmchglog." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmchglog", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmchglog", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmchglog", dr, "Field 'dmchglog." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmchglog", dr, "Field 'dmchglog." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmchglog,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmchglog,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmchglog] GROUP BY [id] HAVING count(*) > 1", "dmchglog");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmchglog", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmchglog,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmcmpet' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmcmpet()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcmpet", "dmcmpet", "Competitive Products");

            if (Database.DoesTableExist("dmcmpet"))
            {
                string[] fields = Database.GetAllFieldNames("dmcmpet");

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
                    if (fields.Contains("date")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("date"), "date"));
                    if (fields.Contains("nxtorddue")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nxtorddue"), "nxtorddue"));
                    if (fields.Contains("calldate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("calldate"), "calldate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcmpet,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmcmpet]", "dmcmpet");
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
                                        HealthCheckerFeedback.LogTableError("dmcmpet", dr, "Cannot read value from 'dmcmpet." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcmpet", dr, "Cannot read value from 'dmcmpet." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmcmpet", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmcmpet", dr, "Field 'dmcmpet." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcmpet", dr, "Field 'dmcmpet." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcmpet,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcmpet,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmcmpet] GROUP BY [id] HAVING count(*) > 1", "dmcmpet");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmcmpet", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcmpet,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmcrmconf' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmcrmconf()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcrmconf", "dmcrmconf", "Set Options");

            if (Database.DoesTableExist("dmcrmconf"))
            {
                string[] fields = Database.GetAllFieldNames("dmcrmconf");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("s1colour")) numericFields.Add("s1colour");
                    if (fields.Contains("s2colour")) numericFields.Add("s2colour");
                    if (fields.Contains("s3colour")) numericFields.Add("s3colour");
                    if (fields.Contains("s4colour")) numericFields.Add("s4colour");
                    if (fields.Contains("s5colour")) numericFields.Add("s5colour");
                    if (fields.Contains("s6colour")) numericFields.Add("s6colour");
                    if (fields.Contains("defhdowner")) numericFields.Add("defhdowner");
                    if (fields.Contains("holcolour")) numericFields.Add("holcolour");
                    if (fields.Contains("wecolour")) numericFields.Add("wecolour");
                    if (fields.Contains("wkpatcol")) numericFields.Add("wkpatcol");
                    if (fields.Contains("hdnottime")) numericFields.Add("hdnottime");
                    if (fields.Contains("acnottime")) numericFields.Add("acnottime");
                    if (fields.Contains("sonottime")) numericFields.Add("sonottime");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcrmconf,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmcrmconf]", "dmcrmconf");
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
                                        HealthCheckerFeedback.LogTableError("dmcrmconf", dr, "Cannot read value from 'dmcrmconf." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcrmconf", dr, "Cannot read value from 'dmcrmconf." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmcrmconf", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcrmconf", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmcrmconf", dr, "Field 'dmcrmconf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcrmconf", dr, "Field 'dmcrmconf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcrmconf,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcrmconf,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmcrmconf] GROUP BY [id] HAVING count(*) > 1", "dmcrmconf");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmcrmconf", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcrmconf,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmcview' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmcview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmcview", "dmcview", "Contact Views");

            if (Database.DoesTableExist("dmcview"))
            {
                string[] fields = Database.GetAllFieldNames("dmcview");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcview,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmcview]", "dmcview");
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
                                        HealthCheckerFeedback.LogTableError("dmcview", dr, "Cannot read value from 'dmcview." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcview", dr, "Cannot read value from 'dmcview." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmcview", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcview", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmcview", dr, "Field 'dmcview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcview", dr, "Field 'dmcview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcview,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcview,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmcview] GROUP BY [id] HAVING count(*) > 1", "dmcview");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmcview", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcview,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmengskill' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmengskill()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmengskill", "dmengskill", "Engineer Skills");

            if (Database.DoesTableExist("dmengskill"))
            {
                string[] fields = Database.GetAllFieldNames("dmengskill");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("contid")) numericFields.Add("contid");
                    if (fields.Contains("skillrate")) numericFields.Add("skillrate");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmengskill,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmengskill]", "dmengskill");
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
                                        HealthCheckerFeedback.LogTableError("dmengskill", dr, "Cannot read value from 'dmengskill." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmengskill", dr, "Cannot read value from 'dmengskill." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmengskill", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmengskill", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmengskill", dr, "Field 'dmengskill." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmengskill", dr, "Field 'dmengskill." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmengskill,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmengskill,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmengskill] GROUP BY [id] HAVING count(*) > 1", "dmengskill");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmengskill", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmengskill,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmhelpeq' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmhelpeq()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmhelpeq", "dmhelpeq", "Helpdesk Equipment");

            if (Database.DoesTableExist("dmhelpeq"))
            {
                string[] fields = Database.GetAllFieldNames("dmhelpeq");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("helpeqid")) numericFields.Add("helpeqid");
                    if (fields.Contains("helpid")) numericFields.Add("helpid");
                    if (fields.Contains("eregid")) numericFields.Add("eregid");
                    if (fields.Contains("estrucid")) numericFields.Add("estrucid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhelpeq,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmhelpeq]", "dmhelpeq");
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
                                        HealthCheckerFeedback.LogTableError("dmhelpeq", dr, "Cannot read value from 'dmhelpeq." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhelpeq", dr, "Cannot read value from 'dmhelpeq." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmhelpeq", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmhelpeq", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmhelpeq", dr, "Field 'dmhelpeq." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhelpeq", dr, "Field 'dmhelpeq." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhelpeq,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhelpeq,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmhelpeq] GROUP BY [id] HAVING count(*) > 1", "dmhelpeq");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmhelpeq", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhelpeq,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmhighkeys' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmhighkeys()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmhighkeys", "dmhighkeys", "High Key Values");

            if (Database.DoesTableExist("dmhighkeys"))
            {
                string[] fields = Database.GetAllFieldNames("dmhighkeys");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhighkeys,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmhighkeys]", "dmhighkeys");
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
                                        HealthCheckerFeedback.LogTableError("dmhighkeys", dr, "Cannot read value from 'dmhighkeys." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhighkeys", dr, "Cannot read value from 'dmhighkeys." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmhighkeys", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmhighkeys", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmhighkeys", dr, "Field 'dmhighkeys." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhighkeys", dr, "Field 'dmhighkeys." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhighkeys,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhighkeys,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmhighkeys] GROUP BY [id] HAVING count(*) > 1", "dmhighkeys");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmhighkeys", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhighkeys,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmid' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmid()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmid", "dmid", "Next ID Table");

            if (Database.DoesTableExist("dmid"))
            {
                string[] fields = Database.GetAllFieldNames("dmid");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("nextid")) numericFields.Add("nextid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmid,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmid]", "dmid");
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
                                        HealthCheckerFeedback.LogTableError("dmid", dr, "Cannot read value from 'dmid." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmid", dr, "Cannot read value from 'dmid." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmid", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmid", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmid", dr, "Field 'dmid." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmid", dr, "Field 'dmid." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmid,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmid,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmid] GROUP BY [id] HAVING count(*) > 1", "dmid");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmid", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmid,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmindcat' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmindcat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmindcat", "dmindcat", "dmindcat");

            if (Database.DoesTableExist("dmindcat"))
            {
                string[] fields = Database.GetAllFieldNames("dmindcat");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmindcat,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmindcat]", "dmindcat");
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
                                        HealthCheckerFeedback.LogTableError("dmindcat", dr, "Cannot read value from 'dmindcat." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmindcat", dr, "Cannot read value from 'dmindcat." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmindcat", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmindcat", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmindcat", dr, "Field 'dmindcat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmindcat", dr, "Field 'dmindcat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmindcat,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmindcat,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmindcat] GROUP BY [id] HAVING count(*) > 1", "dmindcat");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmindcat", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmindcat,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmjobt' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmjobt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmjobt", "dmjobt", "dmjobt");

            if (Database.DoesTableExist("dmjobt"))
            {
                string[] fields = Database.GetAllFieldNames("dmjobt");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmjobt,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmjobt]", "dmjobt");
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
                                        HealthCheckerFeedback.LogTableError("dmjobt", dr, "Cannot read value from 'dmjobt." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmjobt", dr, "Cannot read value from 'dmjobt." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmjobt", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmjobt", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmjobt", dr, "Field 'dmjobt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmjobt", dr, "Field 'dmjobt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmjobt,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmjobt,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmjobt] GROUP BY [id] HAVING count(*) > 1", "dmjobt");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmjobt", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmjobt,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmkeymap' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmkeymap()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmkeymap", "dmkeymap", "dmkeymap");

            if (Database.DoesTableExist("dmkeymap"))
            {
                string[] fields = Database.GetAllFieldNames("dmkeymap");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("remotekey")) numericFields.Add("remotekey");
                    if (fields.Contains("localkey")) numericFields.Add("localkey");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmkeymap,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmkeymap]", "dmkeymap");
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
                                        HealthCheckerFeedback.LogTableError("dmkeymap", dr, "Cannot read value from 'dmkeymap." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmkeymap", dr, "Cannot read value from 'dmkeymap." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmkeymap", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmkeymap", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmkeymap", dr, "Field 'dmkeymap." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmkeymap", dr, "Field 'dmkeymap." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmkeymap,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmkeymap,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmkeymap] GROUP BY [id] HAVING count(*) > 1", "dmkeymap");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmkeymap", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmkeymap,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmknowl' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmknowl()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmknowl", "dmknowl", "dmknowl");

            if (Database.DoesTableExist("dmknowl"))
            {
                string[] fields = Database.GetAllFieldNames("dmknowl");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("knowlid")) numericFields.Add("knowlid");
                    if (fields.Contains("helpid")) numericFields.Add("helpid");
                    if (fields.Contains("createdid")) numericFields.Add("createdid");
                    if (fields.Contains("changedid")) numericFields.Add("changedid");
                    if (fields.Contains("eregid")) numericFields.Add("eregid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("lastedit")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lastedit"), "lastedit"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmknowl,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmknowl]", "dmknowl");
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
                                        HealthCheckerFeedback.LogTableError("dmknowl", dr, "Cannot read value from 'dmknowl." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmknowl", dr, "Cannot read value from 'dmknowl." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmknowl", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmknowl", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmknowl", dr, "Field 'dmknowl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmknowl", dr, "Field 'dmknowl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmknowl,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmknowl,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmknowl] GROUP BY [id] HAVING count(*) > 1", "dmknowl");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmknowl", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmknowl,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmlocgrp' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmlocgrp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmlocgrp", "dmlocgrp", "Equipment Location G");

            if (Database.DoesTableExist("dmlocgrp"))
            {
                string[] fields = Database.GetAllFieldNames("dmlocgrp");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmlocgrp,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmlocgrp]", "dmlocgrp");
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
                                        HealthCheckerFeedback.LogTableError("dmlocgrp", dr, "Cannot read value from 'dmlocgrp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmlocgrp", dr, "Cannot read value from 'dmlocgrp." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmlocgrp", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmlocgrp", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmlocgrp", dr, "Field 'dmlocgrp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmlocgrp", dr, "Field 'dmlocgrp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmlocgrp,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmlocgrp,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmlocgrp] GROUP BY [id] HAVING count(*) > 1", "dmlocgrp");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmlocgrp", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmlocgrp,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmoview' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmoview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmoview", "dmoview", "Opportunity Views");

            if (Database.DoesTableExist("dmoview"))
            {
                string[] fields = Database.GetAllFieldNames("dmoview");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmoview,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmoview]", "dmoview");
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
                                        HealthCheckerFeedback.LogTableError("dmoview", dr, "Cannot read value from 'dmoview." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmoview", dr, "Cannot read value from 'dmoview." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmoview", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmoview", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmoview", dr, "Field 'dmoview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmoview", dr, "Field 'dmoview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmoview,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmoview,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmoview] GROUP BY [id] HAVING count(*) > 1", "dmoview");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmoview", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmoview,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmprocprps' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmprocprps()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmprocprps", "dmprocprps", "Processing Purposes");

            if (Database.DoesTableExist("dmprocprps"))
            {
                string[] fields = Database.GetAllFieldNames("dmprocprps");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmprocprps,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmprocprps]", "dmprocprps");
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
                                        HealthCheckerFeedback.LogTableError("dmprocprps", dr, "Cannot read value from 'dmprocprps." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmprocprps", dr, "Cannot read value from 'dmprocprps." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmprocprps", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmprocprps", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmprocprps", dr, "Field 'dmprocprps." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmprocprps", dr, "Field 'dmprocprps." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmprocprps,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmprocprps,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmprocprps] GROUP BY [id] HAVING count(*) > 1", "dmprocprps");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmprocprps", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmprocprps,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmprodtype' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmprodtype()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmprodtype", "dmprodtype", "dmprodtype");

            if (Database.DoesTableExist("dmprodtype"))
            {
                string[] fields = Database.GetAllFieldNames("dmprodtype");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmprodtype,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmprodtype]", "dmprodtype");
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
                                        HealthCheckerFeedback.LogTableError("dmprodtype", dr, "Cannot read value from 'dmprodtype." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmprodtype", dr, "Cannot read value from 'dmprodtype." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmprodtype", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmprodtype", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmprodtype", dr, "Field 'dmprodtype." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmprodtype", dr, "Field 'dmprodtype." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmprodtype,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmprodtype,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmprodtype] GROUP BY [id] HAVING count(*) > 1", "dmprodtype");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmprodtype", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmprodtype,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmremlog' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmremlog()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmremlog", "dmremlog", "Remote Audit Log");

            if (Database.DoesTableExist("dmremlog"))
            {
                string[] fields = Database.GetAllFieldNames("dmremlog");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("remlogid")) numericFields.Add("remlogid");
                    if (fields.Contains("contid")) numericFields.Add("contid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("dnloadtime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("dnloadtime"), "dnloadtime"));
                    if (fields.Contains("uploadtime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("uploadtime"), "uploadtime"));
                    if (fields.Contains("canceltime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("canceltime"), "canceltime"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmremlog,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmremlog]", "dmremlog");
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
                                        HealthCheckerFeedback.LogTableError("dmremlog", dr, "Cannot read value from 'dmremlog." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmremlog", dr, "Cannot read value from 'dmremlog." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmremlog", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmremlog", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmremlog", dr, "Field 'dmremlog." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmremlog", dr, "Field 'dmremlog." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmremlog,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmremlog,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmremlog] GROUP BY [id] HAVING count(*) > 1", "dmremlog");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmremlog", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmremlog,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmrlaptop' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmrlaptop()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmrlaptop", "dmrlaptop", "Remote Rules");

            if (Database.DoesTableExist("dmrlaptop"))
            {
                string[] fields = Database.GetAllFieldNames("dmrlaptop");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("updateord")) numericFields.Add("updateord");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmrlaptop,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmrlaptop]", "dmrlaptop");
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
                                        HealthCheckerFeedback.LogTableError("dmrlaptop", dr, "Cannot read value from 'dmrlaptop." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmrlaptop", dr, "Cannot read value from 'dmrlaptop." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmrlaptop", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmrlaptop", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmrlaptop", dr, "Field 'dmrlaptop." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmrlaptop", dr, "Field 'dmrlaptop." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmrlaptop,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmrlaptop,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmrlaptop] GROUP BY [id] HAVING count(*) > 1", "dmrlaptop");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmrlaptop", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmrlaptop,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmservtype' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmservtype()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmservtype", "dmservtype", "dmservtype");

            if (Database.DoesTableExist("dmservtype"))
            {
                string[] fields = Database.GetAllFieldNames("dmservtype");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservtype,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmservtype]", "dmservtype");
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
                                        HealthCheckerFeedback.LogTableError("dmservtype", dr, "Cannot read value from 'dmservtype." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmservtype", dr, "Cannot read value from 'dmservtype." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmservtype", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmservtype", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmservtype", dr, "Field 'dmservtype." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmservtype", dr, "Field 'dmservtype." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservtype,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservtype,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmservtype] GROUP BY [id] HAVING count(*) > 1", "dmservtype");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmservtype", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservtype,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmsession' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmsession()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmsession", "dmsession", "dmsession");

            if (Database.DoesTableExist("dmsession"))
            {
                string[] fields = Database.GetAllFieldNames("dmsession");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("contactid")) numericFields.Add("contactid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsession,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmsession]", "dmsession");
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
                                        HealthCheckerFeedback.LogTableError("dmsession", dr, "Cannot read value from 'dmsession." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsession", dr, "Cannot read value from 'dmsession." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmsession", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmsession", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmsession", dr, "Field 'dmsession." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsession", dr, "Field 'dmsession." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsession,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsession,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmsession] GROUP BY [id] HAVING count(*) > 1", "dmsession");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmsession", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsession,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmsgroup' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmsgroup()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmsgroup", "dmsgroup", "dmsgroup");

            if (Database.DoesTableExist("dmsgroup"))
            {
                string[] fields = Database.GetAllFieldNames("dmsgroup");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("sgroupid")) numericFields.Add("sgroupid");
                    if (fields.Contains("contid")) numericFields.Add("contid");
                    if (fields.Contains("ownerid")) numericFields.Add("ownerid");
                    if (fields.Contains("createdid")) numericFields.Add("createdid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("createdon")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("createdon"), "createdon"));
                    if (fields.Contains("changedon")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("changedon"), "changedon"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsgroup,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmsgroup]", "dmsgroup");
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
                                        HealthCheckerFeedback.LogTableError("dmsgroup", dr, "Cannot read value from 'dmsgroup." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsgroup", dr, "Cannot read value from 'dmsgroup." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmsgroup", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmsgroup", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmsgroup", dr, "Field 'dmsgroup." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsgroup", dr, "Field 'dmsgroup." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsgroup,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsgroup,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmsgroup] GROUP BY [id] HAVING count(*) > 1", "dmsgroup");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmsgroup", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsgroup,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmskills' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmskills()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmskills", "dmskills", "dmskills");

            if (Database.DoesTableExist("dmskills"))
            {
                string[] fields = Database.GetAllFieldNames("dmskills");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmskills,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmskills]", "dmskills");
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
                                        HealthCheckerFeedback.LogTableError("dmskills", dr, "Cannot read value from 'dmskills." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmskills", dr, "Cannot read value from 'dmskills." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmskills", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmskills", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmskills", dr, "Field 'dmskills." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmskills", dr, "Field 'dmskills." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmskills,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmskills,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmskills] GROUP BY [id] HAVING count(*) > 1", "dmskills");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmskills", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmskills,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmslaprof' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmslaprof()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmslaprof", "dmslaprof", "SLA Profiles");

            if (Database.DoesTableExist("dmslaprof"))
            {
                string[] fields = Database.GetAllFieldNames("dmslaprof");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("allocated")) numericFields.Add("allocated");
                    if (fields.Contains("planned")) numericFields.Add("planned");
                    if (fields.Contains("travelling")) numericFields.Add("travelling");
                    if (fields.Contains("working")) numericFields.Add("working");
                    if (fields.Contains("complete")) numericFields.Add("complete");
                    if (fields.Contains("amberalloc")) numericFields.Add("amberalloc");
                    if (fields.Contains("amberplan")) numericFields.Add("amberplan");
                    if (fields.Contains("ambertrav")) numericFields.Add("ambertrav");
                    if (fields.Contains("amberwork")) numericFields.Add("amberwork");
                    if (fields.Contains("ambercomp")) numericFields.Add("ambercomp");
                    if (fields.Contains("pmmaintvis")) numericFields.Add("pmmaintvis");
                    if (fields.Contains("minhours")) numericFields.Add("minhours");
                    if (fields.Contains("starttime")) numericFields.Add("starttime");
                    if (fields.Contains("finishtime")) numericFields.Add("finishtime");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmslaprof,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmslaprof]", "dmslaprof");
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
                                        HealthCheckerFeedback.LogTableError("dmslaprof", dr, "Cannot read value from 'dmslaprof." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmslaprof", dr, "Cannot read value from 'dmslaprof." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmslaprof", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmslaprof", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmslaprof", dr, "Field 'dmslaprof." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmslaprof", dr, "Field 'dmslaprof." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmslaprof,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmslaprof,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmslaprof] GROUP BY [id] HAVING count(*) > 1", "dmslaprof");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmslaprof", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmslaprof,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmsrvpo' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmsrvpo()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmsrvpo", "dmsrvpo", "Contract Purchase Or");

            if (Database.DoesTableExist("dmsrvpo"))
            {
                string[] fields = Database.GetAllFieldNames("dmsrvpo");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsrvpo,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmsrvpo]", "dmsrvpo");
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
                                        HealthCheckerFeedback.LogTableError("dmsrvpo", dr, "Cannot read value from 'dmsrvpo." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsrvpo", dr, "Cannot read value from 'dmsrvpo." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmsrvpo", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmsrvpo", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmsrvpo", dr, "Field 'dmsrvpo." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsrvpo", dr, "Field 'dmsrvpo." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsrvpo,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsrvpo,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmsrvpo] GROUP BY [id] HAVING count(*) > 1", "dmsrvpo");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmsrvpo", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsrvpo,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmteams' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmteams()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmteams", "dmteams", "Teams");

            if (Database.DoesTableExist("dmteams"))
            {
                string[] fields = Database.GetAllFieldNames("dmteams");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmteams,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmteams]", "dmteams");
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
                                        HealthCheckerFeedback.LogTableError("dmteams", dr, "Cannot read value from 'dmteams." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmteams", dr, "Cannot read value from 'dmteams." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmteams", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmteams", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmteams", dr, "Field 'dmteams." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmteams", dr, "Field 'dmteams." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmteams,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmteams,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmteams] GROUP BY [id] HAVING count(*) > 1", "dmteams");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmteams", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmteams,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmtemplate' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmtemplate()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmtemplate", "dmtemplate", "Mail Merge Templates");

            if (Database.DoesTableExist("dmtemplate"))
            {
                string[] fields = Database.GetAllFieldNames("dmtemplate");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmtemplate,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmtemplate]", "dmtemplate");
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
                                        HealthCheckerFeedback.LogTableError("dmtemplate", dr, "Cannot read value from 'dmtemplate." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmtemplate", dr, "Cannot read value from 'dmtemplate." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmtemplate", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmtemplate", dr, "Field 'dmtemplate." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmtemplate", dr, "Field 'dmtemplate." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmtemplate,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmtemplate,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmtemplate] GROUP BY [id] HAVING count(*) > 1", "dmtemplate");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmtemplate", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmtemplate,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'fasslc' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_fasslc()
        {
            HealthCheckerFeedback.LogPhaseStart("Table fasslc", "fasslc", "Asset/Locations");

            if (Database.DoesTableExist("fasslc"))
            {
                string[] fields = Database.GetAllFieldNames("fasslc");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fasslc,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [fasslc]", "fasslc");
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
                                        HealthCheckerFeedback.LogTableError("fasslc", dr, "Cannot read value from 'fasslc." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("fasslc", dr, "Cannot read value from 'fasslc." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("fasslc", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("fasslc", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("fasslc", dr, "Field 'fasslc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("fasslc", dr, "Field 'fasslc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fasslc,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fasslc,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [fasslc] GROUP BY [id] HAVING count(*) > 1", "fasslc");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("fasslc", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fasslc,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'hbenft' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hbenft()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hbenft", "hbenft", "hbenft");

            if (Database.DoesTableExist("hbenft"))
            {
                string[] fields = Database.GetAllFieldNames("hbenft");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("hf_acostmk")) numericFields.Add("hf_acostmk");
                    if (fields.Contains("hf_aamtgd")) numericFields.Add("hf_aamtgd");
                    if (fields.Contains("hf_acashe")) numericFields.Add("hf_acashe");
                    if (fields.Contains("hf_bamtpd")) numericFields.Add("hf_bamtpd");
                    if (fields.Contains("hf_btaxnot")) numericFields.Add("hf_btaxnot");
                    if (fields.Contains("hf_cgross")) numericFields.Add("hf_cgross");
                    if (fields.Contains("hf_camtgd")) numericFields.Add("hf_camtgd");
                    if (fields.Contains("hf_ccashe")) numericFields.Add("hf_ccashe");
                    if (fields.Contains("hf_dcashe")) numericFields.Add("hf_dcashe");
                    if (fields.Contains("hf_egross")) numericFields.Add("hf_egross");
                    if (fields.Contains("hf_eamtgd")) numericFields.Add("hf_eamtgd");
                    if (fields.Contains("hf_etxpay")) numericFields.Add("hf_etxpay");
                    if (fields.Contains("hf_f1busml")) numericFields.Add("hf_f1busml");
                    if (fields.Contains("hf_f1engsz")) numericFields.Add("hf_f1engsz");
                    if (fields.Contains("hf_f1fuelt")) numericFields.Add("hf_f1fuelt");
                    if (fields.Contains("hf_f1co2em")) numericFields.Add("hf_f1co2em");
                    if (fields.Contains("hf_f1lispr")) numericFields.Add("hf_f1lispr");
                    if (fields.Contains("hf_f1accfr")) numericFields.Add("hf_f1accfr");
                    if (fields.Contains("hf_f1accaf")) numericFields.Add("hf_f1accaf");
                    if (fields.Contains("hf_f1capct")) numericFields.Add("hf_f1capct");
                    if (fields.Contains("hf_f1amtpd")) numericFields.Add("hf_f1amtpd");
                    if (fields.Contains("hf_f1cashe")) numericFields.Add("hf_f1cashe");
                    if (fields.Contains("hf_f1cshef")) numericFields.Add("hf_f1cshef");
                    if (fields.Contains("hf_f2busml")) numericFields.Add("hf_f2busml");
                    if (fields.Contains("hf_f2engsz")) numericFields.Add("hf_f2engsz");
                    if (fields.Contains("hf_f2fuelt")) numericFields.Add("hf_f2fuelt");
                    if (fields.Contains("hf_f2co2em")) numericFields.Add("hf_f2co2em");
                    if (fields.Contains("hf_f2lispr")) numericFields.Add("hf_f2lispr");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("hf_f1datfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f1datfr"), "hf_f1datfr"));
                    if (fields.Contains("hf_f1dataf")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f1dataf"), "hf_f1dataf"));
                    if (fields.Contains("hf_f1datat")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f1datat"), "hf_f1datat"));
                    if (fields.Contains("hf_f2datfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f2datfr"), "hf_f2datfr"));
                    if (fields.Contains("hf_f2dataf")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f2dataf"), "hf_f2dataf"));
                    if (fields.Contains("hf_f2datat")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f2datat"), "hf_f2datat"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hbenft,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [hbenft]", "hbenft");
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
                                        HealthCheckerFeedback.LogTableError("hbenft", dr, "Cannot read value from 'hbenft." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hbenft", dr, "Cannot read value from 'hbenft." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hbenft", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hbenft", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hbenft", dr, "Field 'hbenft." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hbenft", dr, "Field 'hbenft." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hbenft,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hbenft,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [hbenft] GROUP BY [id] HAVING count(*) > 1", "hbenft");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hbenft", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hbenft,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'hethnc' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hethnc()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hethnc", "hethnc", "hethnc");

            if (Database.DoesTableExist("hethnc"))
            {
                string[] fields = Database.GetAllFieldNames("hethnc");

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
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hethnc,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [hethnc]", "hethnc");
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
                                        HealthCheckerFeedback.LogTableError("hethnc", dr, "Cannot read value from 'hethnc." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hethnc", dr, "Cannot read value from 'hethnc." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hethnc", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hethnc", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hethnc", dr, "Field 'hethnc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hethnc", dr, "Field 'hethnc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hethnc,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hethnc,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [hethnc] GROUP BY [id] HAVING count(*) > 1", "hethnc");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hethnc", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hethnc,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'hsreas' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hsreas()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hsreas", "hsreas", "hsreas");

            if (Database.DoesTableExist("hsreas"))
            {
                string[] fields = Database.GetAllFieldNames("hsreas");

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
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsreas,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [hsreas]", "hsreas");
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
                                        HealthCheckerFeedback.LogTableError("hsreas", dr, "Cannot read value from 'hsreas." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hsreas", dr, "Cannot read value from 'hsreas." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hsreas", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hsreas", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hsreas", dr, "Field 'hsreas." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hsreas", dr, "Field 'hsreas." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsreas,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsreas,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [hsreas] GROUP BY [id] HAVING count(*) > 1", "hsreas");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hsreas", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsreas,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'jcntr' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_jcntr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jcntr", "jcntr", "Contracts");

            if (Database.DoesTableExist("jcntr"))
            {
                string[] fields = Database.GetAllFieldNames("jcntr");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("jc_rate")) numericFields.Add("jc_rate");
                    if (fields.Contains("jc_length")) numericFields.Add("jc_length");
                    if (fields.Contains("jc_ttcstbg")) numericFields.Add("jc_ttcstbg");
                    if (fields.Contains("jc_ttcstrv")) numericFields.Add("jc_ttcstrv");
                    if (fields.Contains("jc_ttwofbg")) numericFields.Add("jc_ttwofbg");
                    if (fields.Contains("jc_ttwofrv")) numericFields.Add("jc_ttwofrv");
                    if (fields.Contains("jc_ttrevbg")) numericFields.Add("jc_ttrevbg");
                    if (fields.Contains("jc_ttrevrv")) numericFields.Add("jc_ttrevrv");
                    if (fields.Contains("jc_comitval")) numericFields.Add("jc_comitval");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("jc_stdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jc_stdate"), "jc_stdate"));
                    if (fields.Contains("jc_xcmp")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jc_xcmp"), "jc_xcmp"));
                    if (fields.Contains("jc_astdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jc_astdate"), "jc_astdate"));
                    if (fields.Contains("jc_cmdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jc_cmdate"), "jc_cmdate"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jcntr,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [jcntr]", "jcntr");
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
                                        HealthCheckerFeedback.LogTableError("jcntr", dr, "Cannot read value from 'jcntr." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jcntr", dr, "Cannot read value from 'jcntr." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("jcntr", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jcntr", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("jcntr", dr, "Field 'jcntr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jcntr", dr, "Field 'jcntr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcntr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jcntr,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [jcntr] GROUP BY [id] HAVING count(*) > 1", "jcntr");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("jcntr", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcntr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'jctype' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_jctype()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jctype", "jctype", "Costing Types");

            if (Database.DoesTableExist("jctype"))
            {
                string[] fields = Database.GetAllFieldNames("jctype");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jctype,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [jctype]", "jctype");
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
                                        HealthCheckerFeedback.LogTableError("jctype", dr, "Cannot read value from 'jctype." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jctype", dr, "Cannot read value from 'jctype." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("jctype", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jctype", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("jctype", dr, "Field 'jctype." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jctype", dr, "Field 'jctype." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jctype,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jctype,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [jctype] GROUP BY [id] HAVING count(*) > 1", "jctype");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("jctype", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jctype,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'jdept' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_jdept()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jdept", "jdept", "jdept");

            if (Database.DoesTableExist("jdept"))
            {
                string[] fields = Database.GetAllFieldNames("jdept");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jdept,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [jdept]", "jdept");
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
                                        HealthCheckerFeedback.LogTableError("jdept", dr, "Cannot read value from 'jdept." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jdept", dr, "Cannot read value from 'jdept." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("jdept", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jdept", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("jdept", dr, "Field 'jdept." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jdept", dr, "Field 'jdept." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jdept,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jdept,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [jdept] GROUP BY [id] HAVING count(*) > 1", "jdept");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("jdept", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jdept,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'jrate' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_jrate()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jrate", "jrate", "jrate");

            if (Database.DoesTableExist("jrate"))
            {
                string[] fields = Database.GetAllFieldNames("jrate");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("jt_rate")) numericFields.Add("jt_rate");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jrate,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [jrate]", "jrate");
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
                                        HealthCheckerFeedback.LogTableError("jrate", dr, "Cannot read value from 'jrate." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jrate", dr, "Cannot read value from 'jrate." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("jrate", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jrate", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("jrate", dr, "Field 'jrate." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jrate", dr, "Field 'jrate." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jrate,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jrate,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [jrate] GROUP BY [id] HAVING count(*) > 1", "jrate");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("jrate", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jrate,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'jview' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_jview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jview", "jview", "jview");

            if (Database.DoesTableExist("jview"))
            {
                string[] fields = Database.GetAllFieldNames("jview");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jview,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [jview]", "jview");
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
                                        HealthCheckerFeedback.LogTableError("jview", dr, "Cannot read value from 'jview." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jview", dr, "Cannot read value from 'jview." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("jview", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jview", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("jview", dr, "Field 'jview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jview", dr, "Field 'jview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jview,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jview,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [jview] GROUP BY [id] HAVING count(*) > 1", "jview");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("jview", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jview,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'litran' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_litran()
        {
            HealthCheckerFeedback.LogPhaseStart("Table litran", "litran", "Transactions");

            if (Database.DoesTableExist("litran"))
            {
                string[] fields = Database.GetAllFieldNames("litran");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("lt_quan")) numericFields.Add("lt_quan");
                    if (fields.Contains("lt_price")) numericFields.Add("lt_price");
                    if (fields.Contains("lt_disc")) numericFields.Add("lt_disc");
                    if (fields.Contains("lt_lineval")) numericFields.Add("lt_lineval");
                    if (fields.Contains("lt_recno")) numericFields.Add("lt_recno");
                    if (fields.Contains("lt_exvat")) numericFields.Add("lt_exvat");
                    if (fields.Contains("lt_discval")) numericFields.Add("lt_discval");
                    if (fields.Contains("lt_sett1")) numericFields.Add("lt_sett1");
                    if (fields.Contains("lt_sett2")) numericFields.Add("lt_sett2");
                    if (fields.Contains("lt_overall")) numericFields.Add("lt_overall");
                    if (fields.Contains("lt_vatval")) numericFields.Add("lt_vatval");
                    if (fields.Contains("lt_vatpct")) numericFields.Add("lt_vatpct");
                    if (fields.Contains("lt_cost")) numericFields.Add("lt_cost");
                    if (fields.Contains("lt_priorty")) numericFields.Add("lt_priorty");
                    if (fields.Contains("lt_qtyallc")) numericFields.Add("lt_qtyallc");
                    if (fields.Contains("lt_qtypick")) numericFields.Add("lt_qtypick");
                    if (fields.Contains("lt_qtydelv")) numericFields.Add("lt_qtydelv");
                    if (fields.Contains("lt_qtyinv")) numericFields.Add("lt_qtyinv");
                    if (fields.Contains("lt_fcrate")) numericFields.Add("lt_fcrate");
                    if (fields.Contains("lt_fcdec")) numericFields.Add("lt_fcdec");
                    if (fields.Contains("lt_supunit")) numericFields.Add("lt_supunit");
                    if (fields.Contains("lt_ntmass")) numericFields.Add("lt_ntmass");
                    if (fields.Contains("lt_qtyover")) numericFields.Add("lt_qtyover");
                    if (fields.Contains("lt_qtyorig")) numericFields.Add("lt_qtyorig");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("lt_date")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lt_date"), "lt_date"));
                    if (fields.Contains("lt_due")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lt_due"), "lt_due"));
                    if (fields.Contains("lt_dteallc")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lt_dteallc"), "lt_dteallc"));
                    if (fields.Contains("lt_dtepick")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lt_dtepick"), "lt_dtepick"));
                    if (fields.Contains("lt_dtedelv")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lt_dtedelv"), "lt_dtedelv"));
                    if (fields.Contains("lt_dteinv")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lt_dteinv"), "lt_dteinv"));
                    if (fields.Contains("lt_exdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lt_exdate"), "lt_exdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.litran,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [litran]", "litran");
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
                                        HealthCheckerFeedback.LogTableError("litran", dr, "Cannot read value from 'litran." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("litran", dr, "Cannot read value from 'litran." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("litran", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("litran", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("litran", dr, "Field 'litran." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("litran", dr, "Field 'litran." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.litran,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.litran,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [litran] GROUP BY [id] HAVING count(*) > 1", "litran");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("litran", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.litran,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'lmess' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_lmess()
        {
            HealthCheckerFeedback.LogPhaseStart("Table lmess", "lmess", "EDI Messages");

            if (Database.DoesTableExist("lmess"))
            {
                string[] fields = Database.GetAllFieldNames("lmess");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("lm_level1v")) numericFields.Add("lm_level1v");
                    if (fields.Contains("lm_level2v")) numericFields.Add("lm_level2v");
                    if (fields.Contains("lm_level3v")) numericFields.Add("lm_level3v");
                    if (fields.Contains("lm_level4v")) numericFields.Add("lm_level4v");
                    if (fields.Contains("lm_level5v")) numericFields.Add("lm_level5v");
                    if (fields.Contains("lm_level6v")) numericFields.Add("lm_level6v");
                    if (fields.Contains("lm_level7v")) numericFields.Add("lm_level7v");
                    if (fields.Contains("lm_level8v")) numericFields.Add("lm_level8v");
                    if (fields.Contains("lm_level9v")) numericFields.Add("lm_level9v");
                    if (fields.Contains("lm_level1f")) numericFields.Add("lm_level1f");
                    if (fields.Contains("lm_level2f")) numericFields.Add("lm_level2f");
                    if (fields.Contains("lm_level3f")) numericFields.Add("lm_level3f");
                    if (fields.Contains("lm_level4f")) numericFields.Add("lm_level4f");
                    if (fields.Contains("lm_level5f")) numericFields.Add("lm_level5f");
                    if (fields.Contains("lm_level6f")) numericFields.Add("lm_level6f");
                    if (fields.Contains("lm_level7f")) numericFields.Add("lm_level7f");
                    if (fields.Contains("lm_level8f")) numericFields.Add("lm_level8f");
                    if (fields.Contains("lm_level9f")) numericFields.Add("lm_level9f");
                    if (fields.Contains("lm_slength")) numericFields.Add("lm_slength");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("lm_rdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lm_rdate"), "lm_rdate"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lmess,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [lmess]", "lmess");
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
                                        HealthCheckerFeedback.LogTableError("lmess", dr, "Cannot read value from 'lmess." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lmess", dr, "Cannot read value from 'lmess." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("lmess", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("lmess", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("lmess", dr, "Field 'lmess." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lmess", dr, "Field 'lmess." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lmess,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lmess,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [lmess] GROUP BY [id] HAVING count(*) > 1", "lmess");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("lmess", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lmess,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'lphead' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_lphead()
        {
            HealthCheckerFeedback.LogPhaseStart("Table lphead", "lphead", "Purchase Orders");

            if (Database.DoesTableExist("lphead"))
            {
                string[] fields = Database.GetAllFieldNames("lphead");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("lh_odisc")) numericFields.Add("lh_odisc");
                    if (fields.Contains("lh_exrate")) numericFields.Add("lh_exrate");
                    if (fields.Contains("lh_dplace")) numericFields.Add("lh_dplace");
                    if (fields.Contains("lh_totval")) numericFields.Add("lh_totval");
                    if (fields.Contains("lh_editx")) numericFields.Add("lh_editx");
                    if (fields.Contains("lh_edivn")) numericFields.Add("lh_edivn");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                    if (fields.Contains("lh_edidate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lh_edidate"), "lh_edidate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lphead,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [lphead]", "lphead");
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
                                        HealthCheckerFeedback.LogTableError("lphead", dr, "Cannot read value from 'lphead." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lphead", dr, "Cannot read value from 'lphead." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("lphead", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("lphead", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("lphead", dr, "Field 'lphead." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lphead", dr, "Field 'lphead." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lphead,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lphead,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [lphead] GROUP BY [id] HAVING count(*) > 1", "lphead");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("lphead", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lphead,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'nacnt' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_nacnt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nacnt", "nacnt", "nacnt");

            if (Database.DoesTableExist("nacnt"))
            {
                string[] fields = Database.GetAllFieldNames("nacnt");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("na_balp01")) numericFields.Add("na_balp01");
                    if (fields.Contains("na_balp02")) numericFields.Add("na_balp02");
                    if (fields.Contains("na_balp03")) numericFields.Add("na_balp03");
                    if (fields.Contains("na_balp04")) numericFields.Add("na_balp04");
                    if (fields.Contains("na_balp05")) numericFields.Add("na_balp05");
                    if (fields.Contains("na_balp06")) numericFields.Add("na_balp06");
                    if (fields.Contains("na_balp07")) numericFields.Add("na_balp07");
                    if (fields.Contains("na_balp08")) numericFields.Add("na_balp08");
                    if (fields.Contains("na_balp09")) numericFields.Add("na_balp09");
                    if (fields.Contains("na_balp10")) numericFields.Add("na_balp10");
                    if (fields.Contains("na_balp11")) numericFields.Add("na_balp11");
                    if (fields.Contains("na_balp12")) numericFields.Add("na_balp12");
                    if (fields.Contains("na_balp13")) numericFields.Add("na_balp13");
                    if (fields.Contains("na_balc01")) numericFields.Add("na_balc01");
                    if (fields.Contains("na_balc02")) numericFields.Add("na_balc02");
                    if (fields.Contains("na_balc03")) numericFields.Add("na_balc03");
                    if (fields.Contains("na_balc04")) numericFields.Add("na_balc04");
                    if (fields.Contains("na_balc05")) numericFields.Add("na_balc05");
                    if (fields.Contains("na_balc06")) numericFields.Add("na_balc06");
                    if (fields.Contains("na_balc07")) numericFields.Add("na_balc07");
                    if (fields.Contains("na_balc08")) numericFields.Add("na_balc08");
                    if (fields.Contains("na_balc09")) numericFields.Add("na_balc09");
                    if (fields.Contains("na_balc10")) numericFields.Add("na_balc10");
                    if (fields.Contains("na_balc11")) numericFields.Add("na_balc11");
                    if (fields.Contains("na_balc12")) numericFields.Add("na_balc12");
                    if (fields.Contains("na_balc13")) numericFields.Add("na_balc13");
                    if (fields.Contains("na_ptddr")) numericFields.Add("na_ptddr");
                    if (fields.Contains("na_ptdcr")) numericFields.Add("na_ptdcr");
                    if (fields.Contains("na_ytddr")) numericFields.Add("na_ytddr");
                    if (fields.Contains("na_ytdcr")) numericFields.Add("na_ytdcr");
                    if (fields.Contains("na_prydr")) numericFields.Add("na_prydr");
                    if (fields.Contains("na_prycr")) numericFields.Add("na_prycr");
                    if (fields.Contains("na_fcdec")) numericFields.Add("na_fcdec");
                    if (fields.Contains("na_fcrate")) numericFields.Add("na_fcrate");
                    if (fields.Contains("na_fbalp01")) numericFields.Add("na_fbalp01");
                    if (fields.Contains("na_fbalp02")) numericFields.Add("na_fbalp02");
                    if (fields.Contains("na_fbalp03")) numericFields.Add("na_fbalp03");
                    if (fields.Contains("na_fbalp04")) numericFields.Add("na_fbalp04");
                    if (fields.Contains("na_fbalp05")) numericFields.Add("na_fbalp05");
                    if (fields.Contains("na_fbalp06")) numericFields.Add("na_fbalp06");
                    if (fields.Contains("na_fbalp07")) numericFields.Add("na_fbalp07");
                    if (fields.Contains("na_fbalp08")) numericFields.Add("na_fbalp08");
                    if (fields.Contains("na_fbalp09")) numericFields.Add("na_fbalp09");
                    if (fields.Contains("na_fbalp10")) numericFields.Add("na_fbalp10");
                    if (fields.Contains("na_fbalp11")) numericFields.Add("na_fbalp11");
                    if (fields.Contains("na_fbalp12")) numericFields.Add("na_fbalp12");
                    if (fields.Contains("na_fbalp13")) numericFields.Add("na_fbalp13");
                    if (fields.Contains("na_fbalc01")) numericFields.Add("na_fbalc01");
                    if (fields.Contains("na_fbalc02")) numericFields.Add("na_fbalc02");
                    if (fields.Contains("na_fbalc03")) numericFields.Add("na_fbalc03");
                    if (fields.Contains("na_fbalc04")) numericFields.Add("na_fbalc04");
                    if (fields.Contains("na_fbalc05")) numericFields.Add("na_fbalc05");
                    if (fields.Contains("na_fbalc06")) numericFields.Add("na_fbalc06");
                    if (fields.Contains("na_fbalc07")) numericFields.Add("na_fbalc07");
                    if (fields.Contains("na_fbalc08")) numericFields.Add("na_fbalc08");
                    if (fields.Contains("na_fbalc09")) numericFields.Add("na_fbalc09");
                    if (fields.Contains("na_fbalc10")) numericFields.Add("na_fbalc10");
                    if (fields.Contains("na_fbalc11")) numericFields.Add("na_fbalc11");
                    if (fields.Contains("na_fbalc12")) numericFields.Add("na_fbalc12");
                    if (fields.Contains("na_fbalc13")) numericFields.Add("na_fbalc13");
                    if (fields.Contains("na_fptddr")) numericFields.Add("na_fptddr");
                    if (fields.Contains("na_fptdcr")) numericFields.Add("na_fptdcr");
                    if (fields.Contains("na_fytddr")) numericFields.Add("na_fytddr");
                    if (fields.Contains("na_fytdcr")) numericFields.Add("na_fytdcr");
                    if (fields.Contains("na_fprydr")) numericFields.Add("na_fprydr");
                    if (fields.Contains("na_fprycr")) numericFields.Add("na_fprycr");
                    if (fields.Contains("na_balp14")) numericFields.Add("na_balp14");
                    if (fields.Contains("na_balp15")) numericFields.Add("na_balp15");
                    if (fields.Contains("na_balp16")) numericFields.Add("na_balp16");
                    if (fields.Contains("na_balp17")) numericFields.Add("na_balp17");
                    if (fields.Contains("na_balp18")) numericFields.Add("na_balp18");
                    if (fields.Contains("na_balp19")) numericFields.Add("na_balp19");
                    if (fields.Contains("na_balp20")) numericFields.Add("na_balp20");
                    if (fields.Contains("na_balc14")) numericFields.Add("na_balc14");
                    if (fields.Contains("na_balc15")) numericFields.Add("na_balc15");
                    if (fields.Contains("na_balc16")) numericFields.Add("na_balc16");
                    if (fields.Contains("na_balc17")) numericFields.Add("na_balc17");
                    if (fields.Contains("na_balc18")) numericFields.Add("na_balc18");
                    if (fields.Contains("na_balc19")) numericFields.Add("na_balc19");
                    if (fields.Contains("na_balc20")) numericFields.Add("na_balc20");
                    if (fields.Contains("na_fbalp14")) numericFields.Add("na_fbalp14");
                    if (fields.Contains("na_fbalp15")) numericFields.Add("na_fbalp15");
                    if (fields.Contains("na_fbalp16")) numericFields.Add("na_fbalp16");
                    if (fields.Contains("na_fbalp17")) numericFields.Add("na_fbalp17");
                    if (fields.Contains("na_fbalp18")) numericFields.Add("na_fbalp18");
                    if (fields.Contains("na_fbalp19")) numericFields.Add("na_fbalp19");
                    if (fields.Contains("na_fbalp20")) numericFields.Add("na_fbalp20");
                    if (fields.Contains("na_fbalc14")) numericFields.Add("na_fbalc14");
                    if (fields.Contains("na_fbalc15")) numericFields.Add("na_fbalc15");
                    if (fields.Contains("na_fbalc16")) numericFields.Add("na_fbalc16");
                    if (fields.Contains("na_fbalc17")) numericFields.Add("na_fbalc17");
                    if (fields.Contains("na_fbalc18")) numericFields.Add("na_fbalc18");
                    if (fields.Contains("na_fbalc19")) numericFields.Add("na_fbalc19");
                    if (fields.Contains("na_fbalc20")) numericFields.Add("na_fbalc20");
                    if (fields.Contains("na_allwprj")) numericFields.Add("na_allwprj");
                    if (fields.Contains("na_allwjob")) numericFields.Add("na_allwjob");
                    if (fields.Contains("na_balp21")) numericFields.Add("na_balp21");
                    if (fields.Contains("na_balp22")) numericFields.Add("na_balp22");
                    if (fields.Contains("na_balp23")) numericFields.Add("na_balp23");
                    if (fields.Contains("na_balp24")) numericFields.Add("na_balp24");
                    if (fields.Contains("na_balc21")) numericFields.Add("na_balc21");
                    if (fields.Contains("na_balc22")) numericFields.Add("na_balc22");
                    if (fields.Contains("na_balc23")) numericFields.Add("na_balc23");
                    if (fields.Contains("na_balc24")) numericFields.Add("na_balc24");
                    if (fields.Contains("na_fbalp21")) numericFields.Add("na_fbalp21");
                    if (fields.Contains("na_fbalp22")) numericFields.Add("na_fbalp22");
                    if (fields.Contains("na_fbalp23")) numericFields.Add("na_fbalp23");
                    if (fields.Contains("na_fbalp24")) numericFields.Add("na_fbalp24");
                    if (fields.Contains("na_fbalc21")) numericFields.Add("na_fbalc21");
                    if (fields.Contains("na_fbalc22")) numericFields.Add("na_fbalc22");
                    if (fields.Contains("na_fbalc23")) numericFields.Add("na_fbalc23");
                    if (fields.Contains("na_fbalc24")) numericFields.Add("na_fbalc24");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nacnt,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [nacnt]", "nacnt");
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
                                        HealthCheckerFeedback.LogTableError("nacnt", dr, "Cannot read value from 'nacnt." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nacnt", dr, "Cannot read value from 'nacnt." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("nacnt", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nacnt", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("nacnt", dr, "Field 'nacnt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nacnt", dr, "Field 'nacnt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nacnt,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nacnt,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [nacnt] GROUP BY [id] HAVING count(*) > 1", "nacnt");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("nacnt", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nacnt,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'nbudg' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_nbudg()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nbudg", "nbudg", "nbudg");

            if (Database.DoesTableExist("nbudg"))
            {
                string[] fields = Database.GetAllFieldNames("nbudg");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("nb_budg")) numericFields.Add("nb_budg");
                    if (fields.Contains("nb_aperc")) numericFields.Add("nb_aperc");
                    if (fields.Contains("nb_cbp01")) numericFields.Add("nb_cbp01");
                    if (fields.Contains("nb_cbp02")) numericFields.Add("nb_cbp02");
                    if (fields.Contains("nb_cbp03")) numericFields.Add("nb_cbp03");
                    if (fields.Contains("nb_cbp04")) numericFields.Add("nb_cbp04");
                    if (fields.Contains("nb_cbp05")) numericFields.Add("nb_cbp05");
                    if (fields.Contains("nb_cbp06")) numericFields.Add("nb_cbp06");
                    if (fields.Contains("nb_cbp07")) numericFields.Add("nb_cbp07");
                    if (fields.Contains("nb_cbp08")) numericFields.Add("nb_cbp08");
                    if (fields.Contains("nb_cbp09")) numericFields.Add("nb_cbp09");
                    if (fields.Contains("nb_cbp10")) numericFields.Add("nb_cbp10");
                    if (fields.Contains("nb_cbp11")) numericFields.Add("nb_cbp11");
                    if (fields.Contains("nb_cbp12")) numericFields.Add("nb_cbp12");
                    if (fields.Contains("nb_cbp13")) numericFields.Add("nb_cbp13");
                    if (fields.Contains("nb_rbp01")) numericFields.Add("nb_rbp01");
                    if (fields.Contains("nb_rbp02")) numericFields.Add("nb_rbp02");
                    if (fields.Contains("nb_rbp03")) numericFields.Add("nb_rbp03");
                    if (fields.Contains("nb_rbp04")) numericFields.Add("nb_rbp04");
                    if (fields.Contains("nb_rbp05")) numericFields.Add("nb_rbp05");
                    if (fields.Contains("nb_rbp06")) numericFields.Add("nb_rbp06");
                    if (fields.Contains("nb_rbp07")) numericFields.Add("nb_rbp07");
                    if (fields.Contains("nb_rbp08")) numericFields.Add("nb_rbp08");
                    if (fields.Contains("nb_rbp09")) numericFields.Add("nb_rbp09");
                    if (fields.Contains("nb_rbp10")) numericFields.Add("nb_rbp10");
                    if (fields.Contains("nb_rbp11")) numericFields.Add("nb_rbp11");
                    if (fields.Contains("nb_rbp12")) numericFields.Add("nb_rbp12");
                    if (fields.Contains("nb_rbp13")) numericFields.Add("nb_rbp13");
                    if (fields.Contains("nb_pb01")) numericFields.Add("nb_pb01");
                    if (fields.Contains("nb_pb02")) numericFields.Add("nb_pb02");
                    if (fields.Contains("nb_pb03")) numericFields.Add("nb_pb03");
                    if (fields.Contains("nb_pb04")) numericFields.Add("nb_pb04");
                    if (fields.Contains("nb_pb05")) numericFields.Add("nb_pb05");
                    if (fields.Contains("nb_pb06")) numericFields.Add("nb_pb06");
                    if (fields.Contains("nb_pb07")) numericFields.Add("nb_pb07");
                    if (fields.Contains("nb_pb08")) numericFields.Add("nb_pb08");
                    if (fields.Contains("nb_pb09")) numericFields.Add("nb_pb09");
                    if (fields.Contains("nb_pb10")) numericFields.Add("nb_pb10");
                    if (fields.Contains("nb_pb11")) numericFields.Add("nb_pb11");
                    if (fields.Contains("nb_pb12")) numericFields.Add("nb_pb12");
                    if (fields.Contains("nb_pb13")) numericFields.Add("nb_pb13");
                    if (fields.Contains("nb_pr01")) numericFields.Add("nb_pr01");
                    if (fields.Contains("nb_pr02")) numericFields.Add("nb_pr02");
                    if (fields.Contains("nb_pr03")) numericFields.Add("nb_pr03");
                    if (fields.Contains("nb_pr04")) numericFields.Add("nb_pr04");
                    if (fields.Contains("nb_pr05")) numericFields.Add("nb_pr05");
                    if (fields.Contains("nb_pr06")) numericFields.Add("nb_pr06");
                    if (fields.Contains("nb_pr07")) numericFields.Add("nb_pr07");
                    if (fields.Contains("nb_pr08")) numericFields.Add("nb_pr08");
                    if (fields.Contains("nb_pr09")) numericFields.Add("nb_pr09");
                    if (fields.Contains("nb_pr10")) numericFields.Add("nb_pr10");
                    if (fields.Contains("nb_pr11")) numericFields.Add("nb_pr11");
                    if (fields.Contains("nb_pr12")) numericFields.Add("nb_pr12");
                    if (fields.Contains("nb_pr13")) numericFields.Add("nb_pr13");
                    if (fields.Contains("nb_nb01")) numericFields.Add("nb_nb01");
                    if (fields.Contains("nb_nb02")) numericFields.Add("nb_nb02");
                    if (fields.Contains("nb_nb03")) numericFields.Add("nb_nb03");
                    if (fields.Contains("nb_nb04")) numericFields.Add("nb_nb04");
                    if (fields.Contains("nb_nb05")) numericFields.Add("nb_nb05");
                    if (fields.Contains("nb_nb06")) numericFields.Add("nb_nb06");
                    if (fields.Contains("nb_nb07")) numericFields.Add("nb_nb07");
                    if (fields.Contains("nb_nb08")) numericFields.Add("nb_nb08");
                    if (fields.Contains("nb_nb09")) numericFields.Add("nb_nb09");
                    if (fields.Contains("nb_nb10")) numericFields.Add("nb_nb10");
                    if (fields.Contains("nb_nb11")) numericFields.Add("nb_nb11");
                    if (fields.Contains("nb_nb12")) numericFields.Add("nb_nb12");
                    if (fields.Contains("nb_nb13")) numericFields.Add("nb_nb13");
                    if (fields.Contains("nb_nr01")) numericFields.Add("nb_nr01");
                    if (fields.Contains("nb_nr02")) numericFields.Add("nb_nr02");
                    if (fields.Contains("nb_nr03")) numericFields.Add("nb_nr03");
                    if (fields.Contains("nb_nr04")) numericFields.Add("nb_nr04");
                    if (fields.Contains("nb_nr05")) numericFields.Add("nb_nr05");
                    if (fields.Contains("nb_nr06")) numericFields.Add("nb_nr06");
                    if (fields.Contains("nb_nr07")) numericFields.Add("nb_nr07");
                    if (fields.Contains("nb_nr08")) numericFields.Add("nb_nr08");
                    if (fields.Contains("nb_nr09")) numericFields.Add("nb_nr09");
                    if (fields.Contains("nb_nr10")) numericFields.Add("nb_nr10");
                    if (fields.Contains("nb_nr11")) numericFields.Add("nb_nr11");
                    if (fields.Contains("nb_nr12")) numericFields.Add("nb_nr12");
                    if (fields.Contains("nb_nr13")) numericFields.Add("nb_nr13");
                    if (fields.Contains("nb_nbudg")) numericFields.Add("nb_nbudg");
                    if (fields.Contains("nb_naperc")) numericFields.Add("nb_naperc");
                    if (fields.Contains("nb_cbp14")) numericFields.Add("nb_cbp14");
                    if (fields.Contains("nb_cbp15")) numericFields.Add("nb_cbp15");
                    if (fields.Contains("nb_cbp16")) numericFields.Add("nb_cbp16");
                    if (fields.Contains("nb_cbp17")) numericFields.Add("nb_cbp17");
                    if (fields.Contains("nb_cbp18")) numericFields.Add("nb_cbp18");
                    if (fields.Contains("nb_cbp19")) numericFields.Add("nb_cbp19");
                    if (fields.Contains("nb_cbp20")) numericFields.Add("nb_cbp20");
                    if (fields.Contains("nb_rbp14")) numericFields.Add("nb_rbp14");
                    if (fields.Contains("nb_rbp15")) numericFields.Add("nb_rbp15");
                    if (fields.Contains("nb_rbp16")) numericFields.Add("nb_rbp16");
                    if (fields.Contains("nb_rbp17")) numericFields.Add("nb_rbp17");
                    if (fields.Contains("nb_rbp18")) numericFields.Add("nb_rbp18");
                    if (fields.Contains("nb_rbp19")) numericFields.Add("nb_rbp19");
                    if (fields.Contains("nb_rbp20")) numericFields.Add("nb_rbp20");
                    if (fields.Contains("nb_pb14")) numericFields.Add("nb_pb14");
                    if (fields.Contains("nb_pb15")) numericFields.Add("nb_pb15");
                    if (fields.Contains("nb_pb16")) numericFields.Add("nb_pb16");
                    if (fields.Contains("nb_pb17")) numericFields.Add("nb_pb17");
                    if (fields.Contains("nb_pb18")) numericFields.Add("nb_pb18");
                    if (fields.Contains("nb_pb19")) numericFields.Add("nb_pb19");
                    if (fields.Contains("nb_pb20")) numericFields.Add("nb_pb20");
                    if (fields.Contains("nb_pr14")) numericFields.Add("nb_pr14");
                    if (fields.Contains("nb_pr15")) numericFields.Add("nb_pr15");
                    if (fields.Contains("nb_pr16")) numericFields.Add("nb_pr16");
                    if (fields.Contains("nb_pr17")) numericFields.Add("nb_pr17");
                    if (fields.Contains("nb_pr18")) numericFields.Add("nb_pr18");
                    if (fields.Contains("nb_pr19")) numericFields.Add("nb_pr19");
                    if (fields.Contains("nb_pr20")) numericFields.Add("nb_pr20");
                    if (fields.Contains("nb_nb14")) numericFields.Add("nb_nb14");
                    if (fields.Contains("nb_nb15")) numericFields.Add("nb_nb15");
                    if (fields.Contains("nb_nb16")) numericFields.Add("nb_nb16");
                    if (fields.Contains("nb_nb17")) numericFields.Add("nb_nb17");
                    if (fields.Contains("nb_nb18")) numericFields.Add("nb_nb18");
                    if (fields.Contains("nb_nb19")) numericFields.Add("nb_nb19");
                    if (fields.Contains("nb_nb20")) numericFields.Add("nb_nb20");
                    if (fields.Contains("nb_nr14")) numericFields.Add("nb_nr14");
                    if (fields.Contains("nb_nr15")) numericFields.Add("nb_nr15");
                    if (fields.Contains("nb_nr16")) numericFields.Add("nb_nr16");
                    if (fields.Contains("nb_nr17")) numericFields.Add("nb_nr17");
                    if (fields.Contains("nb_nr18")) numericFields.Add("nb_nr18");
                    if (fields.Contains("nb_nr19")) numericFields.Add("nb_nr19");
                    if (fields.Contains("nb_nr20")) numericFields.Add("nb_nr20");
                    if (fields.Contains("nb_cbp21")) numericFields.Add("nb_cbp21");
                    if (fields.Contains("nb_cbp22")) numericFields.Add("nb_cbp22");
                    if (fields.Contains("nb_cbp23")) numericFields.Add("nb_cbp23");
                    if (fields.Contains("nb_cbp24")) numericFields.Add("nb_cbp24");
                    if (fields.Contains("nb_rbp21")) numericFields.Add("nb_rbp21");
                    if (fields.Contains("nb_rbp22")) numericFields.Add("nb_rbp22");
                    if (fields.Contains("nb_rbp23")) numericFields.Add("nb_rbp23");
                    if (fields.Contains("nb_rbp24")) numericFields.Add("nb_rbp24");
                    if (fields.Contains("nb_pb21")) numericFields.Add("nb_pb21");
                    if (fields.Contains("nb_pb22")) numericFields.Add("nb_pb22");
                    if (fields.Contains("nb_pb23")) numericFields.Add("nb_pb23");
                    if (fields.Contains("nb_pb24")) numericFields.Add("nb_pb24");
                    if (fields.Contains("nb_pr21")) numericFields.Add("nb_pr21");
                    if (fields.Contains("nb_pr22")) numericFields.Add("nb_pr22");
                    if (fields.Contains("nb_pr23")) numericFields.Add("nb_pr23");
                    if (fields.Contains("nb_pr24")) numericFields.Add("nb_pr24");
                    if (fields.Contains("nb_nb21")) numericFields.Add("nb_nb21");
                    if (fields.Contains("nb_nb22")) numericFields.Add("nb_nb22");
                    if (fields.Contains("nb_nb23")) numericFields.Add("nb_nb23");
                    if (fields.Contains("nb_nb24")) numericFields.Add("nb_nb24");
                    if (fields.Contains("nb_nr21")) numericFields.Add("nb_nr21");
                    if (fields.Contains("nb_nr22")) numericFields.Add("nb_nr22");
                    if (fields.Contains("nb_nr23")) numericFields.Add("nb_nr23");
                    if (fields.Contains("nb_nr24")) numericFields.Add("nb_nr24");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nbudg,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [nbudg]", "nbudg");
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
                                        HealthCheckerFeedback.LogTableError("nbudg", dr, "Cannot read value from 'nbudg." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nbudg", dr, "Cannot read value from 'nbudg." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("nbudg", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nbudg", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("nbudg", dr, "Field 'nbudg." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nbudg", dr, "Field 'nbudg." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nbudg,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nbudg,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [nbudg] GROUP BY [id] HAVING count(*) > 1", "nbudg");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("nbudg", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nbudg,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'ndist' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ndist()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ndist", "ndist", "Distribution");

            if (Database.DoesTableExist("ndist"))
            {
                string[] fields = Database.GetAllFieldNames("ndist");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("nd_percent")) numericFields.Add("nd_percent");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndist,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [ndist]", "ndist");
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
                                        HealthCheckerFeedback.LogTableError("ndist", dr, "Cannot read value from 'ndist." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ndist", dr, "Cannot read value from 'ndist." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ndist", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ndist", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ndist", dr, "Field 'ndist." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ndist", dr, "Field 'ndist." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndist,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndist,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [ndist] GROUP BY [id] HAVING count(*) > 1", "ndist");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ndist", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndist,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'nextid' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_nextid()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nextid", "nextid", "Next ID");

            if (Database.DoesTableExist("nextid"))
            {
                string[] fields = Database.GetAllFieldNames("nextid");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("nextid")) numericFields.Add("nextid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nextid,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [nextid]", "nextid");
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
                                        HealthCheckerFeedback.LogTableError("nextid", dr, "Cannot read value from 'nextid." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nextid", dr, "Cannot read value from 'nextid." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("nextid", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nextid", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("nextid", dr, "Field 'nextid." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nextid", dr, "Field 'nextid." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nextid,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nextid,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [nextid] GROUP BY [id] HAVING count(*) > 1", "nextid");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("nextid", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nextid,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'njob' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_njob()
        {
            HealthCheckerFeedback.LogPhaseStart("Table njob", "njob", "njob");

            if (Database.DoesTableExist("njob"))
            {
                string[] fields = Database.GetAllFieldNames("njob");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.njob,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [njob]", "njob");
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
                                        HealthCheckerFeedback.LogTableError("njob", dr, "Cannot read value from 'njob." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("njob", dr, "Cannot read value from 'njob." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("njob", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("njob", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("njob", dr, "Field 'njob." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("njob", dr, "Field 'njob." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.njob,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.njob,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [njob] GROUP BY [id] HAVING count(*) > 1", "njob");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("njob", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.njob,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'nrpkey' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_nrpkey()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nrpkey", "nrpkey", "Report Key");

            if (Database.DoesTableExist("nrpkey"))
            {
                string[] fields = Database.GetAllFieldNames("nrpkey");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nrpkey,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [nrpkey]", "nrpkey");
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
                                        HealthCheckerFeedback.LogTableError("nrpkey", dr, "Cannot read value from 'nrpkey." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nrpkey", dr, "Cannot read value from 'nrpkey." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("nrpkey", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nrpkey", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("nrpkey", dr, "Field 'nrpkey." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nrpkey", dr, "Field 'nrpkey." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nrpkey,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nrpkey,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [nrpkey] GROUP BY [id] HAVING count(*) > 1", "nrpkey");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("nrpkey", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nrpkey,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'plook' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_plook()
        {
            HealthCheckerFeedback.LogPhaseStart("Table plook", "plook", "Lookups");

            if (Database.DoesTableExist("plook"))
            {
                string[] fields = Database.GetAllFieldNames("plook");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.plook,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [plook]", "plook");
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
                                        HealthCheckerFeedback.LogTableError("plook", dr, "Cannot read value from 'plook." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("plook", dr, "Cannot read value from 'plook." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("plook", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("plook", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("plook", dr, "Field 'plook." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("plook", dr, "Field 'plook." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.plook,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.plook,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [plook] GROUP BY [id] HAVING count(*) > 1", "plook");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("plook", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.plook,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'ppurch' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ppurch()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ppurch", "ppurch", "ppurch");

            if (Database.DoesTableExist("ppurch"))
            {
                string[] fields = Database.GetAllFieldNames("ppurch");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ppurch,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [ppurch]", "ppurch");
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
                                        HealthCheckerFeedback.LogTableError("ppurch", dr, "Cannot read value from 'ppurch." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ppurch", dr, "Cannot read value from 'ppurch." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ppurch", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ppurch", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ppurch", dr, "Field 'ppurch." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ppurch", dr, "Field 'ppurch." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ppurch,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ppurch,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [ppurch] GROUP BY [id] HAVING count(*) > 1", "ppurch");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ppurch", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ppurch,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'preasn' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_preasn()
        {
            HealthCheckerFeedback.LogPhaseStart("Table preasn", "preasn", "Reasons for Holding");

            if (Database.DoesTableExist("preasn"))
            {
                string[] fields = Database.GetAllFieldNames("preasn");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.preasn,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [preasn]", "preasn");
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
                                        HealthCheckerFeedback.LogTableError("preasn", dr, "Cannot read value from 'preasn." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("preasn", dr, "Cannot read value from 'preasn." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("preasn", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("preasn", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("preasn", dr, "Field 'preasn." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("preasn", dr, "Field 'preasn." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.preasn,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.preasn,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [preasn] GROUP BY [id] HAVING count(*) > 1", "preasn");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("preasn", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.preasn,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'scontattr' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_scontattr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table scontattr", "scontattr", "scontattr");

            if (Database.DoesTableExist("scontattr"))
            {
                string[] fields = Database.GetAllFieldNames("scontattr");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.scontattr,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [scontattr]", "scontattr");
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
                                        HealthCheckerFeedback.LogTableError("scontattr", dr, "Cannot read value from 'scontattr." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("scontattr", dr, "Cannot read value from 'scontattr." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("scontattr", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("scontattr", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("scontattr", dr, "Field 'scontattr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("scontattr", dr, "Field 'scontattr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.scontattr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.scontattr,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [scontattr] GROUP BY [id] HAVING count(*) > 1", "scontattr");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("scontattr", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.scontattr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'shist' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_shist()
        {
            HealthCheckerFeedback.LogPhaseStart("Table shist", "shist", "Debtors History");

            if (Database.DoesTableExist("shist"))
            {
                string[] fields = Database.GetAllFieldNames("shist");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("si_age")) numericFields.Add("si_age");
                    if (fields.Contains("si_perdays")) numericFields.Add("si_perdays");
                    if (fields.Contains("si_turn")) numericFields.Add("si_turn");
                    if (fields.Contains("si_vat")) numericFields.Add("si_vat");
                    if (fields.Contains("si_cash")) numericFields.Add("si_cash");
                    if (fields.Contains("si_adjamt")) numericFields.Add("si_adjamt");
                    if (fields.Contains("si_outbal")) numericFields.Add("si_outbal");
                    if (fields.Contains("si_ordbal")) numericFields.Add("si_ordbal");
                    if (fields.Contains("si_avgdays")) numericFields.Add("si_avgdays");
                    if (fields.Contains("si_current")) numericFields.Add("si_current");
                    if (fields.Contains("si_period1")) numericFields.Add("si_period1");
                    if (fields.Contains("si_period2")) numericFields.Add("si_period2");
                    if (fields.Contains("si_period3")) numericFields.Add("si_period3");
                    if (fields.Contains("si_period4")) numericFields.Add("si_period4");
                    if (fields.Contains("si_period5")) numericFields.Add("si_period5");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("si_pedate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("si_pedate"), "si_pedate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.shist,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [shist]", "shist");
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
                                        HealthCheckerFeedback.LogTableError("shist", dr, "Cannot read value from 'shist." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("shist", dr, "Cannot read value from 'shist." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("shist", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("shist", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("shist", dr, "Field 'shist." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("shist", dr, "Field 'shist." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.shist,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.shist,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [shist] GROUP BY [id] HAVING count(*) > 1", "shist");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("shist", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.shist,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'sreasn' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_sreasn()
        {
            HealthCheckerFeedback.LogPhaseStart("Table sreasn", "sreasn", "Reasons for Dispute");

            if (Database.DoesTableExist("sreasn"))
            {
                string[] fields = Database.GetAllFieldNames("sreasn");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sreasn,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [sreasn]", "sreasn");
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
                                        HealthCheckerFeedback.LogTableError("sreasn", dr, "Cannot read value from 'sreasn." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("sreasn", dr, "Cannot read value from 'sreasn." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("sreasn", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sreasn", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("sreasn", dr, "Field 'sreasn." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("sreasn", dr, "Field 'sreasn." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.sreasn,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sreasn,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [sreasn] GROUP BY [id] HAVING count(*) > 1", "sreasn");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("sreasn", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.sreasn,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'swxsgrp' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_swxsgrp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table swxsgrp", "swxsgrp", "swxsgrp");

            if (Database.DoesTableExist("swxsgrp"))
            {
                string[] fields = Database.GetAllFieldNames("swxsgrp");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.swxsgrp,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [swxsgrp]", "swxsgrp");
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
                                        HealthCheckerFeedback.LogTableError("swxsgrp", dr, "Cannot read value from 'swxsgrp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("swxsgrp", dr, "Cannot read value from 'swxsgrp." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("swxsgrp", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("swxsgrp", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("swxsgrp", dr, "Field 'swxsgrp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("swxsgrp", dr, "Field 'swxsgrp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.swxsgrp,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.swxsgrp,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [swxsgrp] GROUP BY [id] HAVING count(*) > 1", "swxsgrp");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("swxsgrp", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.swxsgrp,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'vcntry' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_vcntry()
        {
            HealthCheckerFeedback.LogPhaseStart("Table vcntry", "vcntry", "vcntry");

            if (Database.DoesTableExist("vcntry"))
            {
                string[] fields = Database.GetAllFieldNames("vcntry");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.vcntry,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [vcntry]", "vcntry");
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
                                        HealthCheckerFeedback.LogTableError("vcntry", dr, "Cannot read value from 'vcntry." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("vcntry", dr, "Cannot read value from 'vcntry." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("vcntry", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("vcntry", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("vcntry", dr, "Field 'vcntry." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("vcntry", dr, "Field 'vcntry." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.vcntry,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.vcntry,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [vcntry] GROUP BY [id] HAVING count(*) > 1", "vcntry");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("vcntry", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.vcntry,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wcarp' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wcarp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wcarp", "wcarp", "wcarp");

            if (Database.DoesTableExist("wcarp"))
            {
                string[] fields = Database.GetAllFieldNames("wcarp");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcarp,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wcarp]", "wcarp");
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
                                        HealthCheckerFeedback.LogTableError("wcarp", dr, "Cannot read value from 'wcarp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wcarp", dr, "Cannot read value from 'wcarp." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wcarp", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wcarp", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wcarp", dr, "Field 'wcarp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wcarp", dr, "Field 'wcarp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcarp,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcarp,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wcarp] GROUP BY [id] HAVING count(*) > 1", "wcarp");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wcarp", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcarp,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wggact' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wggact()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wggact", "wggact", "EE DPS Actions");

            if (Database.DoesTableExist("wggact"))
            {
                string[] fields = Database.GetAllFieldNames("wggact");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wgc_state")) numericFields.Add("wgc_state");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("wgc_effdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgc_effdt"), "wgc_effdt"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggact,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wggact]", "wggact");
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
                                        HealthCheckerFeedback.LogTableError("wggact", dr, "Cannot read value from 'wggact." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggact", dr, "Cannot read value from 'wggact." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wggact", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wggact", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wggact", dr, "Field 'wggact." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggact", dr, "Field 'wggact." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggact,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggact,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wggact] GROUP BY [id] HAVING count(*) > 1", "wggact");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wggact", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggact,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wggaud' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wggaud()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wggaud", "wggaud", "DPS Audit");

            if (Database.DoesTableExist("wggaud"))
            {
                string[] fields = Database.GetAllFieldNames("wggaud");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wgd_norec")) numericFields.Add("wgd_norec");
                    if (fields.Contains("wgd_highw")) numericFields.Add("wgd_highw");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("wgd_dttime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgd_dttime"), "wgd_dttime"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggaud,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wggaud]", "wggaud");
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
                                        HealthCheckerFeedback.LogTableError("wggaud", dr, "Cannot read value from 'wggaud." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggaud", dr, "Cannot read value from 'wggaud." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wggaud", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wggaud", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wggaud", dr, "Field 'wggaud." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggaud", dr, "Field 'wggaud." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggaud,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggaud,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wggaud] GROUP BY [id] HAVING count(*) > 1", "wggaud");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wggaud", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggaud,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wggeeh' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wggeeh()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wggeeh", "wggeeh", "wggeeh");

            if (Database.DoesTableExist("wggeeh"))
            {
                string[] fields = Database.GetAllFieldNames("wggeeh");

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
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggeeh,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wggeeh]", "wggeeh");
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
                                        HealthCheckerFeedback.LogTableError("wggeeh", dr, "Cannot read value from 'wggeeh." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggeeh", dr, "Cannot read value from 'wggeeh." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wggeeh", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wggeeh", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wggeeh", dr, "Field 'wggeeh." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggeeh", dr, "Field 'wggeeh." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggeeh,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggeeh,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wggeeh] GROUP BY [id] HAVING count(*) > 1", "wggeeh");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wggeeh", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggeeh,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wggusr' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wggusr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wggusr", "wggusr", "wggusr");

            if (Database.DoesTableExist("wggusr"))
            {
                string[] fields = Database.GetAllFieldNames("wggusr");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggusr,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wggusr]", "wggusr");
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
                                        HealthCheckerFeedback.LogTableError("wggusr", dr, "Cannot read value from 'wggusr." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggusr", dr, "Cannot read value from 'wggusr." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wggusr", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wggusr", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wggusr", dr, "Field 'wggusr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggusr", dr, "Field 'wggusr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggusr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggusr,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wggusr] GROUP BY [id] HAVING count(*) > 1", "wggusr");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wggusr", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wggusr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'whist' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_whist()
        {
            HealthCheckerFeedback.LogPhaseStart("Table whist", "whist", "whist");

            if (Database.DoesTableExist("whist"))
            {
                string[] fields = Database.GetAllFieldNames("whist");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wh_sspr")) numericFields.Add("wh_sspr");
                    if (fields.Contains("wh_smp")) numericFields.Add("wh_smp");
                    if (fields.Contains("wh_totpay")) numericFields.Add("wh_totpay");
                    if (fields.Contains("wh_tothol")) numericFields.Add("wh_tothol");
                    if (fields.Contains("wh_txb")) numericFields.Add("wh_txb");
                    if (fields.Contains("wh_tax")) numericFields.Add("wh_tax");
                    if (fields.Contains("wh_net")) numericFields.Add("wh_net");
                    if (fields.Contains("wh_erni")) numericFields.Add("wh_erni");
                    if (fields.Contains("wh_eeni")) numericFields.Add("wh_eeni");
                    if (fields.Contains("wh_cnoni")) numericFields.Add("wh_cnoni");
                    if (fields.Contains("wh_nien")) numericFields.Add("wh_nien");
                    if (fields.Contains("wh_nieco")) numericFields.Add("wh_nieco");
                    if (fields.Contains("wh_compee")) numericFields.Add("wh_compee");
                    if (fields.Contains("wh_comper")) numericFields.Add("wh_comper");
                    if (fields.Contains("wh_pen")) numericFields.Add("wh_pen");
                    if (fields.Contains("wh_penbl")) numericFields.Add("wh_penbl");
                    if (fields.Contains("wh_ktax")) numericFields.Add("wh_ktax");
                    if (fields.Contains("wh_nirb")) numericFields.Add("wh_nirb");
                    if (fields.Contains("wh_nirbe")) numericFields.Add("wh_nirbe");
                    if (fields.Contains("wh_wftc")) numericFields.Add("wh_wftc");
                    if (fields.Contains("wh_sloan")) numericFields.Add("wh_sloan");
                    if (fields.Contains("wh_nirber")) numericFields.Add("wh_nirber");
                    if (fields.Contains("wh_holpaya")) numericFields.Add("wh_holpaya");
                    if (fields.Contains("wh_holpayh")) numericFields.Add("wh_holpayh");
                    if (fields.Contains("wh_prpdf")) numericFields.Add("wh_prpdf");
                    if (fields.Contains("wh_sspearn")) numericFields.Add("wh_sspearn");
                    if (fields.Contains("wh_smpearn")) numericFields.Add("wh_smpearn");
                    if (fields.Contains("wh_sppbrth")) numericFields.Add("wh_sppbrth");
                    if (fields.Contains("wh_sppadop")) numericFields.Add("wh_sppadop");
                    if (fields.Contains("wh_sap")) numericFields.Add("wh_sap");
                    if (fields.Contains("wh_p32week")) numericFields.Add("wh_p32week");
                    if (fields.Contains("wh_nier")) numericFields.Add("wh_nier");
                    if (fields.Contains("wh_niee")) numericFields.Add("wh_niee");
                    if (fields.Contains("wh_nicout")) numericFields.Add("wh_nicout");
                    if (fields.Contains("wh_niern")) numericFields.Add("wh_niern");
                    if (fields.Contains("wh_nicoe")) numericFields.Add("wh_nicoe");
                    if (fields.Contains("wh_tolel")) numericFields.Add("wh_tolel");
                    if (fields.Contains("wh_toet")) numericFields.Add("wh_toet");
                    if (fields.Contains("wh_touel")) numericFields.Add("wh_touel");
                    if (fields.Contains("wh_paytd")) numericFields.Add("wh_paytd");
                    if (fields.Contains("wh_frpaytd")) numericFields.Add("wh_frpaytd");
                    if (fields.Contains("wh_adpaytd")) numericFields.Add("wh_adpaytd");
                    if (fields.Contains("wh_taxtd")) numericFields.Add("wh_taxtd");
                    if (fields.Contains("wh_ktaxdue")) numericFields.Add("wh_ktaxdue");
                    if (fields.Contains("wh_klimit")) numericFields.Add("wh_klimit");
                    if (fields.Contains("wh_ajtolel")) numericFields.Add("wh_ajtolel");
                    if (fields.Contains("wh_ajtoet")) numericFields.Add("wh_ajtoet");
                    if (fields.Contains("wh_ajtouel")) numericFields.Add("wh_ajtouel");
                    if (fields.Contains("wh_ajeeni")) numericFields.Add("wh_ajeeni");
                    if (fields.Contains("wh_ajerni")) numericFields.Add("wh_ajerni");
                    if (fields.Contains("wh_ajcnoni")) numericFields.Add("wh_ajcnoni");
                    if (fields.Contains("wh_ajeeadj")) numericFields.Add("wh_ajeeadj");
                    if (fields.Contains("wh_ajeradj")) numericFields.Add("wh_ajeradj");
                    if (fields.Contains("wh_touap")) numericFields.Add("wh_touap");
                    if (fields.Contains("wh_ajtouap")) numericFields.Add("wh_ajtouap");
                    if (fields.Contains("wh_asppbrt")) numericFields.Add("wh_asppbrt");
                    if (fields.Contains("wh_asppado")) numericFields.Add("wh_asppado");
                    if (fields.Contains("wh_aecat")) numericFields.Add("wh_aecat");
                    if (fields.Contains("wh_aestat")) numericFields.Add("wh_aestat");
                    if (fields.Contains("wh_aepptyp")) numericFields.Add("wh_aepptyp");
                    if (fields.Contains("wh_aern")) numericFields.Add("wh_aern");
                    if (fields.Contains("wh_pyntxni")) numericFields.Add("wh_pyntxni");
                    if (fields.Contains("wh_nonstnt")) numericFields.Add("wh_nonstnt");
                    if (fields.Contains("wh_pyaftst")) numericFields.Add("wh_pyaftst");
                    if (fields.Contains("wh_bft")) numericFields.Add("wh_bft");
                    if (fields.Contains("wh_nnpn")) numericFields.Add("wh_nnpn");
                    if (fields.Contains("wh_nintx")) numericFields.Add("wh_nintx");
                    if (fields.Contains("wh_salspen")) numericFields.Add("wh_salspen");
                    if (fields.Contains("wh_salsoth")) numericFields.Add("wh_salsoth");
                    if (fields.Contains("wh_ep_pubid")) numericFields.Add("wh_ep_pubid");
                    if (fields.Contains("wh_ploan")) numericFields.Add("wh_ploan");
                    if (fields.Contains("wh_spbp")) numericFields.Add("wh_spbp");
                    if (fields.Contains("wh_class1a")) numericFields.Add("wh_class1a");
                    if (fields.Contains("wh_grosstd")) numericFields.Add("wh_grosstd");
                    if (fields.Contains("wh_totchrt")) numericFields.Add("wh_totchrt");
                    if (fields.Contains("wh_totsspr")) numericFields.Add("wh_totsspr");
                    if (fields.Contains("wh_totsmp")) numericFields.Add("wh_totsmp");
                    if (fields.Contains("wh_totsppb")) numericFields.Add("wh_totsppb");
                    if (fields.Contains("wh_totsppa")) numericFields.Add("wh_totsppa");
                    if (fields.Contains("wh_totsap")) numericFields.Add("wh_totsap");
                    if (fields.Contains("wh_totaspb")) numericFields.Add("wh_totaspb");
                    if (fields.Contains("wh_totaspa")) numericFields.Add("wh_totaspa");
                    if (fields.Contains("wh_totspbp")) numericFields.Add("wh_totspbp");
                    if (fields.Contains("wh_totpenl")) numericFields.Add("wh_totpenl");
                    if (fields.Contains("wh_totpens")) numericFields.Add("wh_totpens");
                    if (fields.Contains("wh_totnnpn")) numericFields.Add("wh_totnnpn");
                    if (fields.Contains("wh_totbft")) numericFields.Add("wh_totbft");
                    if (fields.Contains("wh_slcfwd")) numericFields.Add("wh_slcfwd");
                    if (fields.Contains("wh_plcfwd")) numericFields.Add("wh_plcfwd");
                    if (fields.Contains("wh_totcl1a")) numericFields.Add("wh_totcl1a");
                    if (fields.Contains("wh_totlee")) numericFields.Add("wh_totlee");
                    if (fields.Contains("wh_toteee")) numericFields.Add("wh_toteee");
                    if (fields.Contains("wh_totuee")) numericFields.Add("wh_totuee");
                    if (fields.Contains("wh_snlp")) numericFields.Add("wh_snlp");
                    if (fields.Contains("wh_totsnlp")) numericFields.Add("wh_totsnlp");
                    if (fields.Contains("wh_spbpni")) numericFields.Add("wh_spbpni");
                    if (fields.Contains("wh_totspni")) numericFields.Add("wh_totspni");
                    if (fields.Contains("_fk_company_whist_zpubhist_salescorresphistory_id")) numericFields.Add("_fk_company_whist_zpubhist_salescorresphistory_id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("wh_paydt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wh_paydt"), "wh_paydt"));
                    if (fields.Contains("wh_actpydt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wh_actpydt"), "wh_actpydt"));
                    if (fields.Contains("wh_pssdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wh_pssdate"), "wh_pssdate"));
                    if (fields.Contains("wh_ep_date")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wh_ep_date"), "wh_ep_date"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.whist,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [whist]", "whist");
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
                                        HealthCheckerFeedback.LogTableError("whist", dr, "Cannot read value from 'whist." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("whist", dr, "Cannot read value from 'whist." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("whist", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("whist", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("whist", dr, "Field 'whist." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("whist", dr, "Field 'whist." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.whist,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.whist,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [whist] GROUP BY [id] HAVING count(*) > 1", "whist");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("whist", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.whist,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wmisc' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wmisc()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wmisc", "wmisc", "Gen. ER Details");

            if (Database.DoesTableExist("wmisc"))
            {
                string[] fields = Database.GetAllFieldNames("wmisc");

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
                    if (fields.Contains("wms_aestdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wms_aestdt"), "wms_aestdt"));
                    if (fields.Contains("wms_aergdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wms_aergdt"), "wms_aergdt"));
                    if (fields.Contains("wms_aecred")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wms_aecred"), "wms_aecred"));
                    if (fields.Contains("wms_aeredt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wms_aeredt"), "wms_aeredt"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wmisc,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wmisc]", "wmisc");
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
                                        HealthCheckerFeedback.LogTableError("wmisc", dr, "Cannot read value from 'wmisc." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wmisc", dr, "Cannot read value from 'wmisc." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wmisc", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wmisc", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wmisc", dr, "Field 'wmisc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wmisc", dr, "Field 'wmisc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wmisc,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wmisc,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wmisc] GROUP BY [id] HAVING count(*) > 1", "wmisc");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wmisc", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wmisc,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wname' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wname()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wname", "wname", "wname");

            if (Database.DoesTableExist("wname"))
            {
                string[] fields = Database.GetAllFieldNames("wname");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wn_chqno")) numericFields.Add("wn_chqno");
                    if (fields.Contains("wn_lelval")) numericFields.Add("wn_lelval");
                    if (fields.Contains("wn_dirstpd")) numericFields.Add("wn_dirstpd");
                    if (fields.Contains("wn_grsprv")) numericFields.Add("wn_grsprv");
                    if (fields.Contains("wn_taxprv")) numericFields.Add("wn_taxprv");
                    if (fields.Contains("wn_lvrpd")) numericFields.Add("wn_lvrpd");
                    if (fields.Contains("wn_totsspd")) numericFields.Add("wn_totsspd");
                    if (fields.Contains("wn_totabs")) numericFields.Add("wn_totabs");
                    if (fields.Contains("wn_tgrspay")) numericFields.Add("wn_tgrspay");
                    if (fields.Contains("wn_tottax")) numericFields.Add("wn_tottax");
                    if (fields.Contains("wn_totpens")) numericFields.Add("wn_totpens");
                    if (fields.Contains("wn_totsspr")) numericFields.Add("wn_totsspr");
                    if (fields.Contains("wn_totsmp")) numericFields.Add("wn_totsmp");
                    if (fields.Contains("wn_totchrt")) numericFields.Add("wn_totchrt");
                    if (fields.Contains("wn_totpenl")) numericFields.Add("wn_totpenl");
                    if (fields.Contains("wn_totpay")) numericFields.Add("wn_totpay");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("wn_birth")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wn_birth"), "wn_birth"));
                    if (fields.Contains("wn_startdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wn_startdt"), "wn_startdt"));
                    if (fields.Contains("wn_leavdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wn_leavdt"), "wn_leavdt"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wname,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wname]", "wname");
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
                                        HealthCheckerFeedback.LogTableError("wname", dr, "Cannot read value from 'wname." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wname", dr, "Cannot read value from 'wname." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wname", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wname", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wname", dr, "Field 'wname." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wname", dr, "Field 'wname." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wname,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wname,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wname] GROUP BY [id] HAVING count(*) > 1", "wname");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wname", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wname,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wnitb' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wnitb()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wnitb", "wnitb", "NI Tables");

            if (Database.DoesTableExist("wnitb"))
            {
                string[] fields = Database.GetAllFieldNames("wnitb");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wt_number")) numericFields.Add("wt_number");
                    if (fields.Contains("wt_weekly")) numericFields.Add("wt_weekly");
                    if (fields.Contains("wt_monthly")) numericFields.Add("wt_monthly");
                    if (fields.Contains("wt_annual")) numericFields.Add("wt_annual");
                    if (fields.Contains("wt_aer")) numericFields.Add("wt_aer");
                    if (fields.Contains("wt_ber")) numericFields.Add("wt_ber");
                    if (fields.Contains("wt_cer")) numericFields.Add("wt_cer");
                    if (fields.Contains("wt_der")) numericFields.Add("wt_der");
                    if (fields.Contains("wt_eer")) numericFields.Add("wt_eer");
                    if (fields.Contains("wt_fer")) numericFields.Add("wt_fer");
                    if (fields.Contains("wt_ger")) numericFields.Add("wt_ger");
                    if (fields.Contains("wt_ser")) numericFields.Add("wt_ser");
                    if (fields.Contains("wt_aee")) numericFields.Add("wt_aee");
                    if (fields.Contains("wt_bee")) numericFields.Add("wt_bee");
                    if (fields.Contains("wt_cee")) numericFields.Add("wt_cee");
                    if (fields.Contains("wt_dee")) numericFields.Add("wt_dee");
                    if (fields.Contains("wt_eee")) numericFields.Add("wt_eee");
                    if (fields.Contains("wt_fee")) numericFields.Add("wt_fee");
                    if (fields.Contains("wt_gee")) numericFields.Add("wt_gee");
                    if (fields.Contains("wt_see")) numericFields.Add("wt_see");
                    if (fields.Contains("wt_jer")) numericFields.Add("wt_jer");
                    if (fields.Contains("wt_jee")) numericFields.Add("wt_jee");
                    if (fields.Contains("wt_ler")) numericFields.Add("wt_ler");
                    if (fields.Contains("wt_lee")) numericFields.Add("wt_lee");
                    if (fields.Contains("wt_zer")) numericFields.Add("wt_zer");
                    if (fields.Contains("wt_zee")) numericFields.Add("wt_zee");
                    if (fields.Contains("wt_her")) numericFields.Add("wt_her");
                    if (fields.Contains("wt_hee")) numericFields.Add("wt_hee");
                    if (fields.Contains("wt_ier")) numericFields.Add("wt_ier");
                    if (fields.Contains("wt_iee")) numericFields.Add("wt_iee");
                    if (fields.Contains("wt_mer")) numericFields.Add("wt_mer");
                    if (fields.Contains("wt_mee")) numericFields.Add("wt_mee");
                    if (fields.Contains("wt_ver")) numericFields.Add("wt_ver");
                    if (fields.Contains("wt_vee")) numericFields.Add("wt_vee");
                    if (fields.Contains("wt_ner")) numericFields.Add("wt_ner");
                    if (fields.Contains("wt_nee")) numericFields.Add("wt_nee");
                    if (fields.Contains("wt_ker")) numericFields.Add("wt_ker");
                    if (fields.Contains("wt_kee")) numericFields.Add("wt_kee");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wnitb,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wnitb]", "wnitb");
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
                                        HealthCheckerFeedback.LogTableError("wnitb", dr, "Cannot read value from 'wnitb." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wnitb", dr, "Cannot read value from 'wnitb." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wnitb", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wnitb", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wnitb", dr, "Field 'wnitb." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wnitb", dr, "Field 'wnitb." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wnitb,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wnitb,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wnitb] GROUP BY [id] HAVING count(*) > 1", "wnitb");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wnitb", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wnitb,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wparm' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wparm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wparm", "wparm", "wparm");

            if (Database.DoesTableExist("wparm"))
            {
                string[] fields = Database.GetAllFieldNames("wparm");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wp_wkdhol")) numericFields.Add("wp_wkdhol");
                    if (fields.Contains("wp_lelval")) numericFields.Add("wp_lelval");
                    if (fields.Contains("wp_uelpen")) numericFields.Add("wp_uelpen");
                    if (fields.Contains("wp_charity")) numericFields.Add("wp_charity");
                    if (fields.Contains("wp_taxrbat")) numericFields.Add("wp_taxrbat");
                    if (fields.Contains("wp_summpp")) numericFields.Add("wp_summpp");
                    if (fields.Contains("wp_slippp")) numericFields.Add("wp_slippp");
                    if (fields.Contains("wp_tperiod")) numericFields.Add("wp_tperiod");
                    if (fields.Contains("wp_lperiod")) numericFields.Add("wp_lperiod");
                    if (fields.Contains("wp_nofrmin")) numericFields.Add("wp_nofrmin");
                    if (fields.Contains("wp_mimnum")) numericFields.Add("wp_mimnum");
                    if (fields.Contains("wp_chquplm")) numericFields.Add("wp_chquplm");
                    if (fields.Contains("wp_bsrtpnt")) numericFields.Add("wp_bsrtpnt");
                    if (fields.Contains("wp_oldlel")) numericFields.Add("wp_oldlel");
                    if (fields.Contains("wp_newlel")) numericFields.Add("wp_newlel");
                    if (fields.Contains("wp_olduel")) numericFields.Add("wp_olduel");
                    if (fields.Contains("wp_newuel")) numericFields.Add("wp_newuel");
                    if (fields.Contains("wp_oldweek")) numericFields.Add("wp_oldweek");
                    if (fields.Contains("wp_newweek")) numericFields.Add("wp_newweek");
                    if (fields.Contains("wp_oldmth")) numericFields.Add("wp_oldmth");
                    if (fields.Contains("wp_newmth")) numericFields.Add("wp_newmth");
                    if (fields.Contains("wp_year")) numericFields.Add("wp_year");
                    if (fields.Contains("wp_round")) numericFields.Add("wp_round");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("wp_olddte")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wp_olddte"), "wp_olddte"));
                    if (fields.Contains("wp_newdte")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wp_newdte"), "wp_newdte"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wparm,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wparm]", "wparm");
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
                                        HealthCheckerFeedback.LogTableError("wparm", dr, "Cannot read value from 'wparm." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wparm", dr, "Cannot read value from 'wparm." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wparm", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wparm", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wparm", dr, "Field 'wparm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wparm", dr, "Field 'wparm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wparm,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wparm,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wparm] GROUP BY [id] HAVING count(*) > 1", "wparm");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wparm", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wparm,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wpayd' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wpayd()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wpayd", "wpayd", "wpayd");

            if (Database.DoesTableExist("wpayd"))
            {
                string[] fields = Database.GetAllFieldNames("wpayd");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wy_balno")) numericFields.Add("wy_balno");
                    if (fields.Contains("wy_perc")) numericFields.Add("wy_perc");
                    if (fields.Contains("wy_aotype")) numericFields.Add("wy_aotype");
                    if (fields.Contains("wy_trvtyp")) numericFields.Add("wy_trvtyp");
                    if (fields.Contains("wy_salstyp")) numericFields.Add("wy_salstyp");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    if (fields.Contains("wy_moddate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wy_moddate"), "wy_moddate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpayd,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wpayd]", "wpayd");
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
                                        HealthCheckerFeedback.LogTableError("wpayd", dr, "Cannot read value from 'wpayd." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpayd", dr, "Cannot read value from 'wpayd." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wpayd", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wpayd", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wpayd", dr, "Field 'wpayd." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpayd", dr, "Field 'wpayd." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpayd,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpayd,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [wpayd] GROUP BY [id] HAVING count(*) > 1", "wpayd");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wpayd", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpayd,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'zrcsl' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_zrcsl()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zrcsl", "zrcsl", "VAT Periods");

            if (Database.DoesTableExist("zrcsl"))
            {
                string[] fields = Database.GetAllFieldNames("zrcsl");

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
                    if (fields.Contains("zr_vatpend")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zr_vatpend"), "zr_vatpend"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fields.Contains("zr_vatpfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zr_vatpfr"), "zr_vatpfr"));
                    if (fields.Contains("zr_vatpdue")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zr_vatpdue"), "zr_vatpdue"));
                    if (fields.Contains("zr_vatpsub")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("zr_vatpsub"), "zr_vatpsub"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zrcsl,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [zrcsl]", "zrcsl");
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
                                        HealthCheckerFeedback.LogTableError("zrcsl", dr, "Cannot read value from 'zrcsl." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zrcsl", dr, "Cannot read value from 'zrcsl." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("zrcsl", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zrcsl", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("zrcsl", dr, "Field 'zrcsl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zrcsl", dr, "Field 'zrcsl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zrcsl,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zrcsl,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [zrcsl] GROUP BY [id] HAVING count(*) > 1", "zrcsl");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("zrcsl", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zrcsl,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'zwximt' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_zwximt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zwximt", "zwximt", "zwximt");

            if (Database.DoesTableExist("zwximt"))
            {
                string[] fields = Database.GetAllFieldNames("zwximt");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximt,Summary,Invalid values");

                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [zwximt]", "zwximt");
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
                                        HealthCheckerFeedback.LogTableError("zwximt", dr, "Cannot read value from 'zwximt." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximt", dr, "Cannot read value from 'zwximt." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("zwximt", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwximt", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("zwximt", dr, "Field 'zwximt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximt", dr, "Field 'zwximt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximt,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximt,Summary,Duplicates");

                    SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [zwximt] GROUP BY [id] HAVING count(*) > 1", "zwximt");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("zwximt", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximt,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
