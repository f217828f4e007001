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
    internal partial class FoxproSystemDatabaseHealthChecker
    {
        /// <summary>
        /// Validate the Opera 3 'bacsformat' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_bacsformat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table bacsformat", "bacsformat", "BACS Formats");

            if (Database.DoesTableExist("bacsformat"))
            {
                string[] fields = Database.GetAllFieldNames("bacsformat");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("formatid")) numericFields.Add("formatid");
                    if (fields.Contains("sequence")) numericFields.Add("sequence");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsformat,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM bacsformat", "bacsformat");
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
                                        HealthCheckerFeedback.LogTableError("bacsformat", dr, "Cannot read value from 'bacsformat." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("bacsformat", dr, "Cannot read value from 'bacsformat." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("bacsformat", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("bacsformat", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("bacsformat", dr, "Field 'bacsformat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("bacsformat", dr, "Field 'bacsformat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsformat,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsformat,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM bacsformat GROUP BY id HAVING count(*) > 1", "bacsformat");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("bacsformat", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsformat,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'frwssmp' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_frwssmp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table frwssmp", "frwssmp", "frwssmp");

            if (Database.DoesTableExist("frwssmp"))
            {
                string[] fields = Database.GetAllFieldNames("frwssmp");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwssmp,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwssmp", "frwssmp");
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
                                        HealthCheckerFeedback.LogTableError("frwssmp", dr, "Cannot read value from 'frwssmp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwssmp", dr, "Cannot read value from 'frwssmp." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("frwssmp", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwssmp", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("frwssmp", dr, "Field 'frwssmp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwssmp", dr, "Field 'frwssmp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwssmp,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwssmp,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM frwssmp GROUP BY id HAVING count(*) > 1", "frwssmp");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("frwssmp", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwssmp,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'histfields' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_histfields()
        {
            HealthCheckerFeedback.LogPhaseStart("Table histfields", "histfields", "CRM History fields");

            if (Database.DoesTableExist("histfields"))
            {
                string[] fields = Database.GetAllFieldNames("histfields");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.histfields,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM histfields", "histfields");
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
                                        HealthCheckerFeedback.LogTableError("histfields", dr, "Cannot read value from 'histfields." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("histfields", dr, "Cannot read value from 'histfields." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("histfields", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("histfields", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("histfields", dr, "Field 'histfields." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("histfields", dr, "Field 'histfields." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.histfields,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.histfields,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM histfields GROUP BY id HAVING count(*) > 1", "histfields");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("histfields", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.histfields,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'lastver' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_lastver()
        {
            HealthCheckerFeedback.LogPhaseStart("Table lastver", "lastver", "Last Versn per User");

            if (Database.DoesTableExist("lastver"))
            {
                string[] fields = Database.GetAllFieldNames("lastver");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lastver,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM lastver", "lastver");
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
                                        HealthCheckerFeedback.LogTableError("lastver", dr, "Cannot read value from 'lastver." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lastver", dr, "Cannot read value from 'lastver." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("lastver", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("lastver", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("lastver", dr, "Field 'lastver." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lastver", dr, "Field 'lastver." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lastver,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lastver,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM lastver GROUP BY id HAVING count(*) > 1", "lastver");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("lastver", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lastver,Summary,Duplicates");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("war_fromdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("war_fromdt") + 1, "war_fromdt"));
                    if (fields.Contains("war_todt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("war_todt") + 1, "war_todt"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqaort,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqaort", "seqaort");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM seqaort GROUP BY id HAVING count(*) > 1", "seqaort");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqpeopl,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqpeopl", "seqpeopl");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM seqpeopl GROUP BY id HAVING count(*) > 1", "seqpeopl");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqpwxns,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqpwxns", "seqpwxns");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM seqpwxns GROUP BY id HAVING count(*) > 1", "seqpwxns");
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
        /// Validate the Opera 3 'seqservice' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_seqservice()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqservice", "seqservice", "Company Services");

            if (Database.DoesTableExist("seqservice"))
            {
                string[] fields = Database.GetAllFieldNames("seqservice");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                var emptyFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
                {
                    if (fields.Contains("id")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                    if (fields.Contains("datecreated")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("state")) emptyFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                }

                if (numericFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqservice,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqservice", "seqservice");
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
                                        HealthCheckerFeedback.LogTableError("seqservice", dr, "Cannot read value from 'seqservice." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqservice", dr, "Cannot read value from 'seqservice." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("seqservice", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqservice", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("seqservice", dr, "Field 'seqservice." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqservice", dr, "Field 'seqservice." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqservice,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqservice,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM seqservice GROUP BY id HAVING count(*) > 1", "seqservice");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("seqservice", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqservice,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
