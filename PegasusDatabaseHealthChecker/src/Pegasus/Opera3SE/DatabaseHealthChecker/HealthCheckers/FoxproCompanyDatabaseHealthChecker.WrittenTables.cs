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
    internal partial class FoxproCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Validate the Opera 3 'aalog' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_aalog()
        {
            HealthCheckerFeedback.LogPhaseStart("Table aalog", "aalog", "ECB Activity Log");

            if (Database.DoesTableExist("aalog"))
            {
                string[] fields = Database.GetAllFieldNames("aalog");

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
                    if (fields.Contains("aa_date")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("aa_date") + 1, "aa_date"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.aalog,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM aalog", "aalog");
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
                                        HealthCheckerFeedback.LogTableError("aalog", dr, "Cannot read value from 'aalog." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("aalog", dr, "Cannot read value from 'aalog." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("aalog", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("aalog", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("aalog", dr, "Field 'aalog." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("aalog", dr, "Field 'aalog." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.aalog,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.aalog,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM aalog GROUP BY id HAVING count(*) > 1", "aalog");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("aalog", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.aalog,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'abatch' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_abatch()
        {
            HealthCheckerFeedback.LogPhaseStart("Table abatch", "abatch", "Cashbook Batch Nos");

            if (Database.DoesTableExist("abatch"))
            {
                string[] fields = Database.GetAllFieldNames("abatch");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abatch,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM abatch", "abatch");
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
                                        HealthCheckerFeedback.LogTableError("abatch", dr, "Cannot read value from 'abatch." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("abatch", dr, "Cannot read value from 'abatch." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("abatch", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("abatch", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("abatch", dr, "Field 'abatch." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("abatch", dr, "Field 'abatch." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.abatch,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.abatch,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM abatch GROUP BY id HAVING count(*) > 1", "abatch");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("abatch", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.abatch,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'ascrln' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ascrln()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ascrln", "ascrln", "ECB Script Lines");

            if (Database.DoesTableExist("ascrln"))
            {
                string[] fields = Database.GetAllFieldNames("ascrln");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("al_line")) numericFields.Add("al_line");
                    if (fields.Contains("al_jumpto")) numericFields.Add("al_jumpto");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ascrln,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM ascrln", "ascrln");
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
                                        HealthCheckerFeedback.LogTableError("ascrln", dr, "Cannot read value from 'ascrln." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ascrln", dr, "Cannot read value from 'ascrln." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ascrln", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ascrln", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ascrln", dr, "Field 'ascrln." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ascrln", dr, "Field 'ascrln." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ascrln,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ascrln,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM ascrln GROUP BY id HAVING count(*) > 1", "ascrln");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ascrln", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ascrln,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cbatse,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM cbatse", "cbatse");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM cbatse GROUP BY id HAVING count(*) > 1", "cbatse");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ccarr,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM ccarr", "ccarr");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM ccarr GROUP BY id HAVING count(*) > 1", "ccarr");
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
        /// Validate the Opera 3 'ccatg' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ccatg()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ccatg", "ccatg", "Categories");

            if (Database.DoesTableExist("ccatg"))
            {
                string[] fields = Database.GetAllFieldNames("ccatg");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ccatg,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM ccatg", "ccatg");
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
                                        HealthCheckerFeedback.LogTableError("ccatg", dr, "Cannot read value from 'ccatg." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ccatg", dr, "Cannot read value from 'ccatg." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ccatg", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ccatg", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ccatg", dr, "Field 'ccatg." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ccatg", dr, "Field 'ccatg." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ccatg,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ccatg,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM ccatg GROUP BY id HAVING count(*) > 1", "ccatg");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ccatg", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ccatg,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'cview' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_cview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cview", "cview", "Stock View");

            if (Database.DoesTableExist("cview"))
            {
                string[] fields = Database.GetAllFieldNames("cview");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cview,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM cview", "cview");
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
                                        HealthCheckerFeedback.LogTableError("cview", dr, "Cannot read value from 'cview." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cview", dr, "Cannot read value from 'cview." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("cview", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cview", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("cview", dr, "Field 'cview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cview", dr, "Field 'cview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cview,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cview,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM cview GROUP BY id HAVING count(*) > 1", "cview");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("cview", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cview,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'cware' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_cware()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cware", "cware", "Warehouses");

            if (Database.DoesTableExist("cware"))
            {
                string[] fields = Database.GetAllFieldNames("cware");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cware,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM cware", "cware");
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
                                        HealthCheckerFeedback.LogTableError("cware", dr, "Cannot read value from 'cware." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cware", dr, "Cannot read value from 'cware." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("cware", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cware", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("cware", dr, "Field 'cware." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("cware", dr, "Field 'cware." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cware,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cware,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM cware GROUP BY id HAVING count(*) > 1", "cware");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("cware", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cware,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dauth,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dauth", "dauth");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dauth GROUP BY id HAVING count(*) > 1", "dauth");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ddept,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM ddept", "ddept");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM ddept GROUP BY id HAVING count(*) > 1", "ddept");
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
        /// Validate the Opera 3 'dmdocket' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmdocket()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmdocket", "dmdocket", "Worksheet Dockets");

            if (Database.DoesTableExist("dmdocket"))
            {
                string[] fields = Database.GetAllFieldNames("dmdocket");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("docketid")) numericFields.Add("docketid");
                    if (fields.Contains("contid")) numericFields.Add("contid");
                    if (fields.Contains("createdid")) numericFields.Add("createdid");
                    if (fields.Contains("engineerid")) numericFields.Add("engineerid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmdocket,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmdocket", "dmdocket");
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
                                        HealthCheckerFeedback.LogTableError("dmdocket", dr, "Cannot read value from 'dmdocket." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmdocket", dr, "Cannot read value from 'dmdocket." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmdocket", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmdocket", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmdocket", dr, "Field 'dmdocket." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmdocket", dr, "Field 'dmdocket." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmdocket,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmdocket,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmdocket GROUP BY id HAVING count(*) > 1", "dmdocket");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmdocket", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmdocket,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmengarea' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmengarea()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmengarea", "dmengarea", "Engineer Service Are");

            if (Database.DoesTableExist("dmengarea"))
            {
                string[] fields = Database.GetAllFieldNames("dmengarea");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("contid")) numericFields.Add("contid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmengarea,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmengarea", "dmengarea");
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
                                        HealthCheckerFeedback.LogTableError("dmengarea", dr, "Cannot read value from 'dmengarea." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmengarea", dr, "Cannot read value from 'dmengarea." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmengarea", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmengarea", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmengarea", dr, "Field 'dmengarea." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmengarea", dr, "Field 'dmengarea." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmengarea,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmengarea,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmengarea GROUP BY id HAVING count(*) > 1", "dmengarea");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmengarea", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmengarea,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmengteam' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmengteam()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmengteam", "dmengteam", "Engineer Teams");

            if (Database.DoesTableExist("dmengteam"))
            {
                string[] fields = Database.GetAllFieldNames("dmengteam");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("contid")) numericFields.Add("contid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmengteam,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmengteam", "dmengteam");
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
                                        HealthCheckerFeedback.LogTableError("dmengteam", dr, "Cannot read value from 'dmengteam." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmengteam", dr, "Cannot read value from 'dmengteam." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmengteam", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmengteam", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmengteam", dr, "Field 'dmengteam." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmengteam", dr, "Field 'dmengteam." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmengteam,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmengteam,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmengteam GROUP BY id HAVING count(*) > 1", "dmengteam");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmengteam", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmengteam,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmeqskill' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmeqskill()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmeqskill", "dmeqskill", "Equipment Skills");

            if (Database.DoesTableExist("dmeqskill"))
            {
                string[] fields = Database.GetAllFieldNames("dmeqskill");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("eregid")) numericFields.Add("eregid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmeqskill,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmeqskill", "dmeqskill");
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
                                        HealthCheckerFeedback.LogTableError("dmeqskill", dr, "Cannot read value from 'dmeqskill." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmeqskill", dr, "Cannot read value from 'dmeqskill." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmeqskill", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmeqskill", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmeqskill", dr, "Field 'dmeqskill." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmeqskill", dr, "Field 'dmeqskill." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmeqskill,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmeqskill,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmeqskill GROUP BY id HAVING count(*) > 1", "dmeqskill");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmeqskill", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmeqskill,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmeqtype' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmeqtype()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmeqtype", "dmeqtype", "Equipment Types");

            if (Database.DoesTableExist("dmeqtype"))
            {
                string[] fields = Database.GetAllFieldNames("dmeqtype");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmeqtype,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmeqtype", "dmeqtype");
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
                                        HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Cannot read value from 'dmeqtype." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Cannot read value from 'dmeqtype." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmeqtype", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmeqtype", dr, "Field 'dmeqtype." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Field 'dmeqtype." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmeqtype,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmeqtype,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmeqtype GROUP BY id HAVING count(*) > 1", "dmeqtype");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmeqtype", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmeqtype,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmereg' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmereg()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmereg", "dmereg", "Equipment Register");

            if (Database.DoesTableExist("dmereg"))
            {
                string[] fields = Database.GetAllFieldNames("dmereg");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("eregid")) numericFields.Add("eregid");
                    if (fields.Contains("lvalue")) numericFields.Add("lvalue");
                    if (fields.Contains("lcost")) numericFields.Add("lcost");
                    if (fields.Contains("contid")) numericFields.Add("contid");
                    if (fields.Contains("lpriceid")) numericFields.Add("lpriceid");
                    if (fields.Contains("ownerid")) numericFields.Add("ownerid");
                    if (fields.Contains("createdid")) numericFields.Add("createdid");
                    if (fields.Contains("servid")) numericFields.Add("servid");
                    if (fields.Contains("value")) numericFields.Add("value");
                    if (fields.Contains("cost")) numericFields.Add("cost");
                    if (fields.Contains("manhours")) numericFields.Add("manhours");
                    if (fields.Contains("manreq")) numericFields.Add("manreq");
                    if (fields.Contains("tpmsid")) numericFields.Add("tpmsid");
                    if (fields.Contains("tpmval")) numericFields.Add("tpmval");
                    if (fields.Contains("modelid")) numericFields.Add("modelid");
                    if (fields.Contains("servint")) numericFields.Add("servint");
                    if (fields.Contains("quantity")) numericFields.Add("quantity");
                    if (fields.Contains("lastpmid")) numericFields.Add("lastpmid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("ldate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ldate") + 1, "ldate"));
                    if (fields.Contains("created")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("created") + 1, "created"));
                    if (fields.Contains("warrdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("warrdate") + 1, "warrdate"));
                    if (fields.Contains("builton")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("builton") + 1, "builton"));
                    if (fields.Contains("tpmsdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("tpmsdate") + 1, "tpmsdate"));
                    if (fields.Contains("tpmedate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("tpmedate") + 1, "tpmedate"));
                    if (fields.Contains("lastserv")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lastserv") + 1, "lastserv"));
                    if (fields.Contains("nextserv")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nextserv") + 1, "nextserv"));
                    if (fields.Contains("lastdue")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lastdue") + 1, "lastdue"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmereg,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmereg", "dmereg");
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
                                        HealthCheckerFeedback.LogTableError("dmereg", dr, "Cannot read value from 'dmereg." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmereg", dr, "Cannot read value from 'dmereg." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmereg", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmereg", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmereg", dr, "Field 'dmereg." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmereg", dr, "Field 'dmereg." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmereg,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmereg,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmereg GROUP BY id HAVING count(*) > 1", "dmereg");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmereg", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmereg,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmgroup' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmgroup()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmgroup", "dmgroup", "Group");

            if (Database.DoesTableExist("dmgroup"))
            {
                string[] fields = Database.GetAllFieldNames("dmgroup");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("groupid")) numericFields.Add("groupid");
                    if (fields.Contains("parentid")) numericFields.Add("parentid");
                    if (fields.Contains("createdid")) numericFields.Add("createdid");
                    if (fields.Contains("ownerid")) numericFields.Add("ownerid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("createdon")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("createdon") + 1, "createdon"));
                    if (fields.Contains("changedon")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("changedon") + 1, "changedon"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmgroup,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmgroup", "dmgroup");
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
                                        HealthCheckerFeedback.LogTableError("dmgroup", dr, "Cannot read value from 'dmgroup." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmgroup", dr, "Cannot read value from 'dmgroup." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmgroup", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmgroup", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmgroup", dr, "Field 'dmgroup." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmgroup", dr, "Field 'dmgroup." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmgroup,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmgroup,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmgroup GROUP BY id HAVING count(*) > 1", "dmgroup");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmgroup", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmgroup,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmhelp' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmhelp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmhelp", "dmhelp", "Helpdesk Calls");

            if (Database.DoesTableExist("dmhelp"))
            {
                string[] fields = Database.GetAllFieldNames("dmhelp");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("insurerid")) numericFields.Add("insurerid");
                    if (fields.Contains("repstatid")) numericFields.Add("repstatid");
                    if (fields.Contains("helpid")) numericFields.Add("helpid");
                    if (fields.Contains("contid")) numericFields.Add("contid");
                    if (fields.Contains("ijn")) numericFields.Add("ijn");
                    if (fields.Contains("sprojid")) numericFields.Add("sprojid");
                    if (fields.Contains("ownerid")) numericFields.Add("ownerid");
                    if (fields.Contains("engineerid")) numericFields.Add("engineerid");
                    if (fields.Contains("createdid")) numericFields.Add("createdid");
                    if (fields.Contains("loggedid")) numericFields.Add("loggedid");
                    if (fields.Contains("servid")) numericFields.Add("servid");
                    if (fields.Contains("calltime")) numericFields.Add("calltime");
                    if (fields.Contains("eregid")) numericFields.Add("eregid");
                    if (fields.Contains("servperiod")) numericFields.Add("servperiod");
                    if (fields.Contains("resellerid")) numericFields.Add("resellerid");
                    if (fields.Contains("follupid")) numericFields.Add("follupid");
                    if (fields.Contains("originid")) numericFields.Add("originid");
                    if (fields.Contains("jid")) numericFields.Add("jid");
                    if (fields.Contains("phaseid")) numericFields.Add("phaseid");
                    if (fields.Contains("callstatus")) numericFields.Add("callstatus");
                    if (fields.Contains("cost")) numericFields.Add("cost");
                    if (fields.Contains("raiseownid")) numericFields.Add("raiseownid");
                    if (fields.Contains("allocownid")) numericFields.Add("allocownid");
                    if (fields.Contains("planownid")) numericFields.Add("planownid");
                    if (fields.Contains("travownid")) numericFields.Add("travownid");
                    if (fields.Contains("workownid")) numericFields.Add("workownid");
                    if (fields.Contains("compownid")) numericFields.Add("compownid");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("calldate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("calldate") + 1, "calldate"));
                    if (fields.Contains("compdue")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("compdue") + 1, "compdue"));
                    if (fields.Contains("maxsched")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("maxsched") + 1, "maxsched"));
                    if (fields.Contains("raisetime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("raisetime") + 1, "raisetime"));
                    if (fields.Contains("alloctime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("alloctime") + 1, "alloctime"));
                    if (fields.Contains("plantime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("plantime") + 1, "plantime"));
                    if (fields.Contains("travtime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("travtime") + 1, "travtime"));
                    if (fields.Contains("worktime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("worktime") + 1, "worktime"));
                    if (fields.Contains("comptime")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("comptime") + 1, "comptime"));
                    if (fields.Contains("alloclimit")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("alloclimit") + 1, "alloclimit"));
                    if (fields.Contains("planlimit")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("planlimit") + 1, "planlimit"));
                    if (fields.Contains("travlimit")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("travlimit") + 1, "travlimit"));
                    if (fields.Contains("worklimit")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("worklimit") + 1, "worklimit"));
                    if (fields.Contains("complimit")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("complimit") + 1, "complimit"));
                    if (fields.Contains("allocamber")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("allocamber") + 1, "allocamber"));
                    if (fields.Contains("planamber")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("planamber") + 1, "planamber"));
                    if (fields.Contains("travamber")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("travamber") + 1, "travamber"));
                    if (fields.Contains("workamber")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("workamber") + 1, "workamber"));
                    if (fields.Contains("compamber")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("compamber") + 1, "compamber"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhelp,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmhelp", "dmhelp");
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
                                        HealthCheckerFeedback.LogTableError("dmhelp", dr, "Cannot read value from 'dmhelp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhelp", dr, "Cannot read value from 'dmhelp." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmhelp", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmhelp", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmhelp", dr, "Field 'dmhelp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhelp", dr, "Field 'dmhelp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhelp,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhelp,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmhelp GROUP BY id HAVING count(*) > 1", "dmhelp");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmhelp", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhelp,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmindcat,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmindcat", "dmindcat");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmindcat GROUP BY id HAVING count(*) > 1", "dmindcat");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmjobt,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmjobt", "dmjobt");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmjobt GROUP BY id HAVING count(*) > 1", "dmjobt");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmkeymap,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmkeymap", "dmkeymap");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmkeymap GROUP BY id HAVING count(*) > 1", "dmkeymap");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("lastedit")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lastedit") + 1, "lastedit"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmknowl,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmknowl", "dmknowl");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmknowl GROUP BY id HAVING count(*) > 1", "dmknowl");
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
        /// Validate the Opera 3 'dmlaptopcf' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmlaptopcf()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmlaptopcf", "dmlaptopcf", "Remote Set Options");

            if (Database.DoesTableExist("dmlaptopcf"))
            {
                string[] fields = Database.GetAllFieldNames("dmlaptopcf");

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
                    if (fields.Contains("lastupdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lastupdate") + 1, "lastupdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmlaptopcf,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmlaptopcf", "dmlaptopcf");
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
                                        HealthCheckerFeedback.LogTableError("dmlaptopcf", dr, "Cannot read value from 'dmlaptopcf." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmlaptopcf", dr, "Cannot read value from 'dmlaptopcf." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmlaptopcf", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmlaptopcf", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmlaptopcf", dr, "Field 'dmlaptopcf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmlaptopcf", dr, "Field 'dmlaptopcf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmlaptopcf,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmlaptopcf,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmlaptopcf GROUP BY id HAVING count(*) > 1", "dmlaptopcf");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmlaptopcf", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmlaptopcf,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmphasedet' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmphasedet()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmphasedet", "dmphasedet", "Project Phase Templa");

            if (Database.DoesTableExist("dmphasedet"))
            {
                string[] fields = Database.GetAllFieldNames("dmphasedet");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("phasedetid")) numericFields.Add("phasedetid");
                    if (fields.Contains("phasetplid")) numericFields.Add("phasetplid");
                    if (fields.Contains("order")) numericFields.Add("order");
                    if (fields.Contains("days")) numericFields.Add("days");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphasedet,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmphasedet", "dmphasedet");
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
                                        HealthCheckerFeedback.LogTableError("dmphasedet", dr, "Cannot read value from 'dmphasedet." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmphasedet", dr, "Cannot read value from 'dmphasedet." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmphasedet", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmphasedet", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmphasedet", dr, "Field 'dmphasedet." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmphasedet", dr, "Field 'dmphasedet." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphasedet,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphasedet,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmphasedet GROUP BY id HAVING count(*) > 1", "dmphasedet");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmphasedet", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphasedet,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmphasetpl' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmphasetpl()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmphasetpl", "dmphasetpl", "Project Phase Templa");

            if (Database.DoesTableExist("dmphasetpl"))
            {
                string[] fields = Database.GetAllFieldNames("dmphasetpl");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("phasetplid")) numericFields.Add("phasetplid");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphasetpl,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmphasetpl", "dmphasetpl");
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
                                        HealthCheckerFeedback.LogTableError("dmphasetpl", dr, "Cannot read value from 'dmphasetpl." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmphasetpl", dr, "Cannot read value from 'dmphasetpl." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmphasetpl", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmphasetpl", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmphasetpl", dr, "Field 'dmphasetpl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmphasetpl", dr, "Field 'dmphasetpl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphasetpl,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphasetpl,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmphasetpl GROUP BY id HAVING count(*) > 1", "dmphasetpl");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmphasetpl", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphasetpl,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'dmpriorty' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmpriorty()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmpriorty", "dmpriorty", "SOP Billing Priority");

            if (Database.DoesTableExist("dmpriorty"))
            {
                string[] fields = Database.GetAllFieldNames("dmpriorty");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmpriorty,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmpriorty", "dmpriorty");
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
                                        HealthCheckerFeedback.LogTableError("dmpriorty", dr, "Cannot read value from 'dmpriorty." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmpriorty", dr, "Cannot read value from 'dmpriorty." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmpriorty", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmpriorty", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmpriorty", dr, "Field 'dmpriorty." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmpriorty", dr, "Field 'dmpriorty." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmpriorty,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmpriorty,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmpriorty GROUP BY id HAVING count(*) > 1", "dmpriorty");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmpriorty", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmpriorty,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmprodtype,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmprodtype", "dmprodtype");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmprodtype GROUP BY id HAVING count(*) > 1", "dmprodtype");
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
        /// Validate the Opera 3 'dmschset' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmschset()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmschset", "dmschset", "Scheduler User Setti");

            if (Database.DoesTableExist("dmschset"))
            {
                string[] fields = Database.GetAllFieldNames("dmschset");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("jowner")) numericFields.Add("jowner");
                    if (fields.Contains("refreshint")) numericFields.Add("refreshint");
                    if (fields.Contains("numdays")) numericFields.Add("numdays");
                    if (fields.Contains("expandsize")) numericFields.Add("expandsize");
                    if (fields.Contains("scplan")) numericFields.Add("scplan");
                    if (fields.Contains("scunplan")) numericFields.Add("scunplan");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmschset,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmschset", "dmschset");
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
                                        HealthCheckerFeedback.LogTableError("dmschset", dr, "Cannot read value from 'dmschset." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmschset", dr, "Cannot read value from 'dmschset." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmschset", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmschset", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmschset", dr, "Field 'dmschset." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmschset", dr, "Field 'dmschset." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmschset,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmschset,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmschset GROUP BY id HAVING count(*) > 1", "dmschset");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmschset", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmschset,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservtype,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmservtype", "dmservtype");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmservtype GROUP BY id HAVING count(*) > 1", "dmservtype");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsession,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmsession", "dmsession");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmsession GROUP BY id HAVING count(*) > 1", "dmsession");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("createdon")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("createdon") + 1, "createdon"));
                    if (fields.Contains("changedon")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("changedon") + 1, "changedon"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsgroup,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmsgroup", "dmsgroup");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmsgroup GROUP BY id HAVING count(*) > 1", "dmsgroup");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmskills,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmskills", "dmskills");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmskills GROUP BY id HAVING count(*) > 1", "dmskills");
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
        /// Validate the Opera 3 'dmspeccnd' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_dmspeccnd()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmspeccnd", "dmspeccnd", "Special Conditions");

            if (Database.DoesTableExist("dmspeccnd"))
            {
                string[] fields = Database.GetAllFieldNames("dmspeccnd");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmspeccnd,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmspeccnd", "dmspeccnd");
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
                                        HealthCheckerFeedback.LogTableError("dmspeccnd", dr, "Cannot read value from 'dmspeccnd." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmspeccnd", dr, "Cannot read value from 'dmspeccnd." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("dmspeccnd", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmspeccnd", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("dmspeccnd", dr, "Field 'dmspeccnd." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmspeccnd", dr, "Field 'dmspeccnd." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmspeccnd,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmspeccnd,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmspeccnd GROUP BY id HAVING count(*) > 1", "dmspeccnd");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("dmspeccnd", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmspeccnd,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'fcfdta' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_fcfdta()
        {
            HealthCheckerFeedback.LogPhaseStart("Table fcfdta", "fcfdta", "Custom Field Data");

            if (Database.DoesTableExist("fcfdta"))
            {
                string[] fields = Database.GetAllFieldNames("fcfdta");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fcfdta,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM fcfdta", "fcfdta");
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
                                        HealthCheckerFeedback.LogTableError("fcfdta", dr, "Cannot read value from 'fcfdta." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("fcfdta", dr, "Cannot read value from 'fcfdta." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("fcfdta", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("fcfdta", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("fcfdta", dr, "Field 'fcfdta." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("fcfdta", dr, "Field 'fcfdta." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fcfdta,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fcfdta,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM fcfdta GROUP BY id HAVING count(*) > 1", "fcfdta");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("fcfdta", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fcfdta,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'fgroup' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_fgroup()
        {
            HealthCheckerFeedback.LogPhaseStart("Table fgroup", "fgroup", "Category Groups");

            if (Database.DoesTableExist("fgroup"))
            {
                string[] fields = Database.GetAllFieldNames("fgroup");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fgroup,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM fgroup", "fgroup");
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
                                        HealthCheckerFeedback.LogTableError("fgroup", dr, "Cannot read value from 'fgroup." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("fgroup", dr, "Cannot read value from 'fgroup." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("fgroup", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("fgroup", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("fgroup", dr, "Field 'fgroup." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("fgroup", dr, "Field 'fgroup." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fgroup,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fgroup,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM fgroup GROUP BY id HAVING count(*) > 1", "fgroup");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("fgroup", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fgroup,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'fgrpcf' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_fgrpcf()
        {
            HealthCheckerFeedback.LogPhaseStart("Table fgrpcf", "fgrpcf", "Custom Fields");

            if (Database.DoesTableExist("fgrpcf"))
            {
                string[] fields = Database.GetAllFieldNames("fgrpcf");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("fr_type")) numericFields.Add("fr_type");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fgrpcf,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM fgrpcf", "fgrpcf");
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
                                        HealthCheckerFeedback.LogTableError("fgrpcf", dr, "Cannot read value from 'fgrpcf." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("fgrpcf", dr, "Cannot read value from 'fgrpcf." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("fgrpcf", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("fgrpcf", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("fgrpcf", dr, "Field 'fgrpcf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("fgrpcf", dr, "Field 'fgrpcf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fgrpcf,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fgrpcf,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM fgrpcf GROUP BY id HAVING count(*) > 1", "fgrpcf");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("fgrpcf", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fgrpcf,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'finsr' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_finsr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table finsr", "finsr", "Insurance Companies");

            if (Database.DoesTableExist("finsr"))
            {
                string[] fields = Database.GetAllFieldNames("finsr");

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
                    if (fields.Contains("fi_start")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fi_start") + 1, "fi_start"));
                    if (fields.Contains("fi_renewal")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fi_renewal") + 1, "fi_renewal"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.finsr,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM finsr", "finsr");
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
                                        HealthCheckerFeedback.LogTableError("finsr", dr, "Cannot read value from 'finsr." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("finsr", dr, "Cannot read value from 'finsr." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("finsr", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("finsr", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("finsr", dr, "Field 'finsr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("finsr", dr, "Field 'finsr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.finsr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.finsr,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM finsr GROUP BY id HAVING count(*) > 1", "finsr");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("finsr", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.finsr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'floc' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_floc()
        {
            HealthCheckerFeedback.LogPhaseStart("Table floc", "floc", "Locations");

            if (Database.DoesTableExist("floc"))
            {
                string[] fields = Database.GetAllFieldNames("floc");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.floc,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM floc", "floc");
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
                                        HealthCheckerFeedback.LogTableError("floc", dr, "Cannot read value from 'floc." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("floc", dr, "Cannot read value from 'floc." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("floc", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("floc", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("floc", dr, "Field 'floc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("floc", dr, "Field 'floc." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.floc,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.floc,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM floc GROUP BY id HAVING count(*) > 1", "floc");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("floc", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.floc,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'ftrex' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ftrex()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ftrex", "ftrex", "ftrex");

            if (Database.DoesTableExist("ftrex"))
            {
                string[] fields = Database.GetAllFieldNames("ftrex");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("fr_period")) numericFields.Add("fr_period");
                    if (fields.Contains("fr_year")) numericFields.Add("fr_year");
                    if (fields.Contains("fr_dispno")) numericFields.Add("fr_dispno");
                    if (fields.Contains("fr_revalue")) numericFields.Add("fr_revalue");
                    if (fields.Contains("fr_explife")) numericFields.Add("fr_explife");
                    if (fields.Contains("fr_remlife")) numericFields.Add("fr_remlife");
                    if (fields.Contains("fd_depmeth")) numericFields.Add("fd_depmeth");
                    if (fields.Contains("fd_explife")) numericFields.Add("fd_explife");
                    if (fields.Contains("fr_deprate")) numericFields.Add("fr_deprate");
                    if (fields.Contains("fr_resdval")) numericFields.Add("fr_resdval");
                    if (fields.Contains("fr_curcost")) numericFields.Add("fr_curcost");
                    if (fields.Contains("fr_curnbv")) numericFields.Add("fr_curnbv");
                    if (fields.Contains("fr_insrval")) numericFields.Add("fr_insrval");
                    if (fields.Contains("fr_proloss")) numericFields.Add("fr_proloss");
                    if (fields.Contains("fd_curcost")) numericFields.Add("fd_curcost");
                    if (fields.Contains("fd_resdval")) numericFields.Add("fd_resdval");
                    if (fields.Contains("fd_curnbv")) numericFields.Add("fd_curnbv");
                    if (fields.Contains("fd_insrval")) numericFields.Add("fd_insrval");
                    if (fields.Contains("fd_deprate")) numericFields.Add("fd_deprate");
                    if (fields.Contains("fd_deprtd")) numericFields.Add("fd_deprtd");
                    if (fields.Contains("fd_deprty")) numericFields.Add("fd_deprty");
                    if (fields.Contains("fd_remlife")) numericFields.Add("fd_remlife");
                    if (fields.Contains("fd_deprtp")) numericFields.Add("fd_deprtp");
                    if (fields.Contains("fr_depmeth")) numericFields.Add("fr_depmeth");
                    if (fields.Contains("fr_orgqty")) numericFields.Add("fr_orgqty");
                    if (fields.Contains("fr_dspval")) numericFields.Add("fr_dspval");
                    if (fields.Contains("fr_dspdepr")) numericFields.Add("fr_dspdepr");
                    if (fields.Contains("fr_depper")) numericFields.Add("fr_depper");
                    if (fields.Contains("fr_depyear")) numericFields.Add("fr_depyear");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("fr_dspinvd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fr_dspinvd") + 1, "fr_dspinvd"));
                    if (fields.Contains("fr_deprst")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fr_deprst") + 1, "fr_deprst"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ftrex,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM ftrex", "ftrex");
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
                                        HealthCheckerFeedback.LogTableError("ftrex", dr, "Cannot read value from 'ftrex." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ftrex", dr, "Cannot read value from 'ftrex." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ftrex", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ftrex", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ftrex", dr, "Field 'ftrex." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ftrex", dr, "Field 'ftrex." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ftrex,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ftrex,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM ftrex GROUP BY id HAVING count(*) > 1", "ftrex");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ftrex", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ftrex,Summary,Duplicates");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("hf_f1datfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f1datfr") + 1, "hf_f1datfr"));
                    if (fields.Contains("hf_f1dataf")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f1dataf") + 1, "hf_f1dataf"));
                    if (fields.Contains("hf_f1datat")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f1datat") + 1, "hf_f1datat"));
                    if (fields.Contains("hf_f2datfr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f2datfr") + 1, "hf_f2datfr"));
                    if (fields.Contains("hf_f2dataf")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f2dataf") + 1, "hf_f2dataf"));
                    if (fields.Contains("hf_f2datat")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hf_f2datat") + 1, "hf_f2datat"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hbenft,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hbenft", "hbenft");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hbenft GROUP BY id HAVING count(*) > 1", "hbenft");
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
        /// Validate the Opera 3 'hbhols' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hbhols()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hbhols", "hbhols", "Bank Holidays");

            if (Database.DoesTableExist("hbhols"))
            {
                string[] fields = Database.GetAllFieldNames("hbhols");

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
                    if (fields.Contains("ha_date")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ha_date") + 1, "ha_date"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hbhols,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hbhols", "hbhols");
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
                                        HealthCheckerFeedback.LogTableError("hbhols", dr, "Cannot read value from 'hbhols." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hbhols", dr, "Cannot read value from 'hbhols." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hbhols", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hbhols", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hbhols", dr, "Field 'hbhols." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hbhols", dr, "Field 'hbhols." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hbhols,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hbhols,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hbhols GROUP BY id HAVING count(*) > 1", "hbhols");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hbhols", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hbhols,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'hdiscp' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hdiscp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hdiscp", "hdiscp", "Discipline");

            if (Database.DoesTableExist("hdiscp"))
            {
                string[] fields = Database.GetAllFieldNames("hdiscp");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hdiscp,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hdiscp", "hdiscp");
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
                                        HealthCheckerFeedback.LogTableError("hdiscp", dr, "Cannot read value from 'hdiscp." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hdiscp", dr, "Cannot read value from 'hdiscp." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hdiscp", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hdiscp", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hdiscp", dr, "Field 'hdiscp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hdiscp", dr, "Field 'hdiscp." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hdiscp,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hdiscp,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hdiscp GROUP BY id HAVING count(*) > 1", "hdiscp");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hdiscp", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hdiscp,Summary,Duplicates");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hethnc,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hethnc", "hethnc");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hethnc GROUP BY id HAVING count(*) > 1", "hethnc");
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
        /// Validate the Opera 3 'hjobs' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hjobs()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hjobs", "hjobs", "Jobs File");

            if (Database.DoesTableExist("hjobs"))
            {
                string[] fields = Database.GetAllFieldNames("hjobs");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("hz_hours")) numericFields.Add("hz_hours");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hjobs,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hjobs", "hjobs");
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
                                        HealthCheckerFeedback.LogTableError("hjobs", dr, "Cannot read value from 'hjobs." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hjobs", dr, "Cannot read value from 'hjobs." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hjobs", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hjobs", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hjobs", dr, "Field 'hjobs." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hjobs", dr, "Field 'hjobs." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjobs,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hjobs,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hjobs GROUP BY id HAVING count(*) > 1", "hjobs");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hjobs", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjobs,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'hparm' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hparm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hparm", "hparm", "History Options");

            if (Database.DoesTableExist("hparm"))
            {
                string[] fields = Database.GetAllFieldNames("hparm");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("hs_retain")) numericFields.Add("hs_retain");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hparm,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hparm", "hparm");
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
                                        HealthCheckerFeedback.LogTableError("hparm", dr, "Cannot read value from 'hparm." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hparm", dr, "Cannot read value from 'hparm." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hparm", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hparm", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hparm", dr, "Field 'hparm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hparm", dr, "Field 'hparm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hparm,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hparm,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hparm GROUP BY id HAVING count(*) > 1", "hparm");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hparm", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hparm,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'hpparm' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hpparm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hpparm", "hpparm", "History Options");

            if (Database.DoesTableExist("hpparm"))
            {
                string[] fields = Database.GetAllFieldNames("hpparm");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hpparm,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hpparm", "hpparm");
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
                                        HealthCheckerFeedback.LogTableError("hpparm", dr, "Cannot read value from 'hpparm." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hpparm", dr, "Cannot read value from 'hpparm." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hpparm", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hpparm", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hpparm", dr, "Field 'hpparm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hpparm", dr, "Field 'hpparm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hpparm,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hpparm,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hpparm GROUP BY id HAVING count(*) > 1", "hpparm");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hpparm", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hpparm,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'hrparm' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hrparm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hrparm", "hrparm", "Personnel Options");

            if (Database.DoesTableExist("hrparm"))
            {
                string[] fields = Database.GetAllFieldNames("hrparm");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("hm_keepr")) numericFields.Add("hm_keepr");
                    if (fields.Contains("hm_keept")) numericFields.Add("hm_keept");
                    if (fields.Contains("hm_hours")) numericFields.Add("hm_hours");
                    if (fields.Contains("hm_payno")) numericFields.Add("hm_payno");
                    if (fields.Contains("hm_holsrt")) numericFields.Add("hm_holsrt");
                    if (fields.Contains("hm_basno")) numericFields.Add("hm_basno");
                    if (fields.Contains("hm_hcdays")) numericFields.Add("hm_hcdays");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("hm_hcdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hm_hcdate") + 1, "hm_hcdate"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hrparm,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hrparm", "hrparm");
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
                                        HealthCheckerFeedback.LogTableError("hrparm", dr, "Cannot read value from 'hrparm." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hrparm", dr, "Cannot read value from 'hrparm." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hrparm", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hrparm", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hrparm", dr, "Field 'hrparm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hrparm", dr, "Field 'hrparm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hrparm,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hrparm,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hrparm GROUP BY id HAVING count(*) > 1", "hrparm");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hrparm", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hrparm,Summary,Duplicates");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsreas,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hsreas", "hsreas");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hsreas GROUP BY id HAVING count(*) > 1", "hsreas");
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
        /// Validate the Opera 3 'hwkpat' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_hwkpat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hwkpat", "hwkpat", "Pattern Headers");

            if (Database.DoesTableExist("hwkpat"))
            {
                string[] fields = Database.GetAllFieldNames("hwkpat");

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
                    if (fields.Contains("hc_sdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hc_sdate") + 1, "hc_sdate"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hwkpat,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM hwkpat", "hwkpat");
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
                                        HealthCheckerFeedback.LogTableError("hwkpat", dr, "Cannot read value from 'hwkpat." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hwkpat", dr, "Cannot read value from 'hwkpat." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("hwkpat", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hwkpat", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("hwkpat", dr, "Field 'hwkpat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("hwkpat", dr, "Field 'hwkpat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwkpat,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hwkpat,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM hwkpat GROUP BY id HAVING count(*) > 1", "hwkpat");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("hwkpat", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwkpat,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jdept,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM jdept", "jdept");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM jdept GROUP BY id HAVING count(*) > 1", "jdept");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jrate,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM jrate", "jrate");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM jrate GROUP BY id HAVING count(*) > 1", "jrate");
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
        /// Validate the Opera 3 'jscon' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_jscon()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jscon", "jscon", "Subcontractors");

            if (Database.DoesTableExist("jscon"))
            {
                string[] fields = Database.GetAllFieldNames("jscon");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jscon,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM jscon", "jscon");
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
                                        HealthCheckerFeedback.LogTableError("jscon", dr, "Cannot read value from 'jscon." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jscon", dr, "Cannot read value from 'jscon." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("jscon", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jscon", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("jscon", dr, "Field 'jscon." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("jscon", dr, "Field 'jscon." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jscon,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jscon,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM jscon GROUP BY id HAVING count(*) > 1", "jscon");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("jscon", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jscon,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jview,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM jview", "jview");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM jview GROUP BY id HAVING count(*) > 1", "jview");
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
        /// Validate the Opera 3 'lelem' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_lelem()
        {
            HealthCheckerFeedback.LogPhaseStart("Table lelem", "lelem", "EDI Field Elements");

            if (Database.DoesTableExist("lelem"))
            {
                string[] fields = Database.GetAllFieldNames("lelem");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("le_length")) numericFields.Add("le_length");
                    if (fields.Contains("le_dps")) numericFields.Add("le_dps");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lelem,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM lelem", "lelem");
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
                                        HealthCheckerFeedback.LogTableError("lelem", dr, "Cannot read value from 'lelem." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lelem", dr, "Cannot read value from 'lelem." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("lelem", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("lelem", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("lelem", dr, "Field 'lelem." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lelem", dr, "Field 'lelem." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lelem,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lelem,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM lelem GROUP BY id HAVING count(*) > 1", "lelem");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("lelem", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lelem,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'lsegm' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_lsegm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table lsegm", "lsegm", "EDI Segment Details");

            if (Database.DoesTableExist("lsegm"))
            {
                string[] fields = Database.GetAllFieldNames("lsegm");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lsegm,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM lsegm", "lsegm");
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
                                        HealthCheckerFeedback.LogTableError("lsegm", dr, "Cannot read value from 'lsegm." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lsegm", dr, "Cannot read value from 'lsegm." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("lsegm", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("lsegm", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("lsegm", dr, "Field 'lsegm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lsegm", dr, "Field 'lsegm." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lsegm,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lsegm,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM lsegm GROUP BY id HAVING count(*) > 1", "lsegm");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("lsegm", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lsegm,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'lsheet' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_lsheet()
        {
            HealthCheckerFeedback.LogPhaseStart("Table lsheet", "lsheet", "EDI P.Sheet Defaults");

            if (Database.DoesTableExist("lsheet"))
            {
                string[] fields = Database.GetAllFieldNames("lsheet");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("lp_from")) numericFields.Add("lp_from");
                    if (fields.Contains("lp_to")) numericFields.Add("lp_to");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("lp_rdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lp_rdate") + 1, "lp_rdate"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lsheet,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM lsheet", "lsheet");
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
                                        HealthCheckerFeedback.LogTableError("lsheet", dr, "Cannot read value from 'lsheet." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lsheet", dr, "Cannot read value from 'lsheet." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("lsheet", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("lsheet", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("lsheet", dr, "Field 'lsheet." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("lsheet", dr, "Field 'lsheet." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lsheet,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lsheet,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM lsheet GROUP BY id HAVING count(*) > 1", "lsheet");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("lsheet", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lsheet,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'ltabl' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_ltabl()
        {
            HealthCheckerFeedback.LogPhaseStart("Table ltabl", "ltabl", "EDI Lookup Table");

            if (Database.DoesTableExist("ltabl"))
            {
                string[] fields = Database.GetAllFieldNames("ltabl");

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
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ltabl,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM ltabl", "ltabl");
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
                                        HealthCheckerFeedback.LogTableError("ltabl", dr, "Cannot read value from 'ltabl." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ltabl", dr, "Cannot read value from 'ltabl." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("ltabl", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ltabl", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("ltabl", dr, "Field 'ltabl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("ltabl", dr, "Field 'ltabl." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ltabl,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ltabl,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM ltabl GROUP BY id HAVING count(*) > 1", "ltabl");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("ltabl", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ltabl,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nacnt,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM nacnt", "nacnt");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM nacnt GROUP BY id HAVING count(*) > 1", "nacnt");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nbudg,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM nbudg", "nbudg");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM nbudg GROUP BY id HAVING count(*) > 1", "nbudg");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.njob,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM njob", "njob");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM njob GROUP BY id HAVING count(*) > 1", "njob");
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
        /// Validate the Opera 3 'nmrdet' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_nmrdet()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nmrdet", "nmrdet", "Matrix Report Detail");

            if (Database.DoesTableExist("nmrdet"))
            {
                string[] fields = Database.GetAllFieldNames("nmrdet");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nmrdet,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM nmrdet", "nmrdet");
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
                                        HealthCheckerFeedback.LogTableError("nmrdet", dr, "Cannot read value from 'nmrdet." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nmrdet", dr, "Cannot read value from 'nmrdet." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("nmrdet", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nmrdet", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("nmrdet", dr, "Field 'nmrdet." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nmrdet", dr, "Field 'nmrdet." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nmrdet,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nmrdet,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM nmrdet GROUP BY id HAVING count(*) > 1", "nmrdet");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("nmrdet", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nmrdet,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'nproj' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_nproj()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nproj", "nproj", "Nominal Project");

            if (Database.DoesTableExist("nproj"))
            {
                string[] fields = Database.GetAllFieldNames("nproj");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nproj,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM nproj", "nproj");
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
                                        HealthCheckerFeedback.LogTableError("nproj", dr, "Cannot read value from 'nproj." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nproj", dr, "Cannot read value from 'nproj." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("nproj", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nproj", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("nproj", dr, "Field 'nproj." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nproj", dr, "Field 'nproj." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nproj,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nproj,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM nproj GROUP BY id HAVING count(*) > 1", "nproj");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("nproj", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nproj,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'nview' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_nview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table nview", "nview", "Nominal View");

            if (Database.DoesTableExist("nview"))
            {
                string[] fields = Database.GetAllFieldNames("nview");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nview,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM nview", "nview");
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
                                        HealthCheckerFeedback.LogTableError("nview", dr, "Cannot read value from 'nview." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nview", dr, "Cannot read value from 'nview." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("nview", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nview", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("nview", dr, "Field 'nview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("nview", dr, "Field 'nview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nview,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nview,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM nview GROUP BY id HAVING count(*) > 1", "nview");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("nview", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nview,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'pcontattr' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_pcontattr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table pcontattr", "pcontattr", "Supplier Attributes");

            if (Database.DoesTableExist("pcontattr"))
            {
                string[] fields = Database.GetAllFieldNames("pcontattr");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pcontattr,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM pcontattr", "pcontattr");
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
                                        HealthCheckerFeedback.LogTableError("pcontattr", dr, "Cannot read value from 'pcontattr." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("pcontattr", dr, "Cannot read value from 'pcontattr." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("pcontattr", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pcontattr", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("pcontattr", dr, "Field 'pcontattr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("pcontattr", dr, "Field 'pcontattr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pcontattr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pcontattr,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM pcontattr GROUP BY id HAVING count(*) > 1", "pcontattr");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("pcontattr", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pcontattr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'pdbufs' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_pdbufs()
        {
            HealthCheckerFeedback.LogPhaseStart("Table pdbufs", "pdbufs", "Dashboard Filters D");

            if (Database.DoesTableExist("pdbufs"))
            {
                string[] fields = Database.GetAllFieldNames("pdbufs");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pdbufs,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM pdbufs", "pdbufs");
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
                                        HealthCheckerFeedback.LogTableError("pdbufs", dr, "Cannot read value from 'pdbufs." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("pdbufs", dr, "Cannot read value from 'pdbufs." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("pdbufs", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pdbufs", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("pdbufs", dr, "Field 'pdbufs." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("pdbufs", dr, "Field 'pdbufs." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdbufs,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pdbufs,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM pdbufs GROUP BY id HAVING count(*) > 1", "pdbufs");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("pdbufs", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdbufs,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ppurch,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM ppurch", "ppurch");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM ppurch GROUP BY id HAVING count(*) > 1", "ppurch");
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
        /// Validate the Opera 3 'pview' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_pview()
        {
            HealthCheckerFeedback.LogPhaseStart("Table pview", "pview", "Purchase View");

            if (Database.DoesTableExist("pview"))
            {
                string[] fields = Database.GetAllFieldNames("pview");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pview,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM pview", "pview");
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
                                        HealthCheckerFeedback.LogTableError("pview", dr, "Cannot read value from 'pview." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("pview", dr, "Cannot read value from 'pview." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("pview", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pview", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("pview", dr, "Field 'pview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("pview", dr, "Field 'pview." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pview,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pview,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM pview GROUP BY id HAVING count(*) > 1", "pview");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("pview", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pview,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.scontattr,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM scontattr", "scontattr");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM scontattr GROUP BY id HAVING count(*) > 1", "scontattr");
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
        /// Validate the Opera 3 'slook' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_slook()
        {
            HealthCheckerFeedback.LogPhaseStart("Table slook", "slook", "Lookups");

            if (Database.DoesTableExist("slook"))
            {
                string[] fields = Database.GetAllFieldNames("slook");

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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.slook,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM slook", "slook");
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
                                        HealthCheckerFeedback.LogTableError("slook", dr, "Cannot read value from 'slook." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("slook", dr, "Cannot read value from 'slook." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("slook", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("slook", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("slook", dr, "Field 'slook." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("slook", dr, "Field 'slook." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.slook,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.slook,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM slook GROUP BY id HAVING count(*) > 1", "slook");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("slook", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.slook,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.swxsgrp,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM swxsgrp", "swxsgrp");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM swxsgrp GROUP BY id HAVING count(*) > 1", "swxsgrp");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.vcntry,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM vcntry", "vcntry");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM vcntry GROUP BY id HAVING count(*) > 1", "vcntry");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcarp,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wcarp", "wcarp");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wcarp GROUP BY id HAVING count(*) > 1", "wcarp");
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
        /// Validate the Opera 3 'wfund' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wfund()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wfund", "wfund", "Funding Details");

            if (Database.DoesTableExist("wfund"))
            {
                string[] fields = Database.GetAllFieldNames("wfund");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wv_type")) numericFields.Add("wv_type");
                    if (fields.Contains("wv_amount")) numericFields.Add("wv_amount");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("wv_dterec")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wv_dterec") + 1, "wv_dterec"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wfund,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wfund", "wfund");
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
                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Cannot read value from 'wfund." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Cannot read value from 'wfund." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wfund", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wfund", dr, "Field 'wfund." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wfund", dr, "Field 'wfund." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wfund,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wfund,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wfund GROUP BY id HAVING count(*) > 1", "wfund");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wfund", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wfund,Summary,Duplicates");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggeeh,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wggeeh", "wggeeh");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wggeeh GROUP BY id HAVING count(*) > 1", "wggeeh");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wggusr,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wggusr", "wggusr");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wggusr GROUP BY id HAVING count(*) > 1", "wggusr");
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
        /// Validate the Opera 3 'wgonf' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wgonf()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wgonf", "wgonf", "wgonf");

            if (Database.DoesTableExist("wgonf"))
            {
                string[] fields = Database.GetAllFieldNames("wgonf");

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
                    if (fields.Contains("wgo_1fpsd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_1fpsd") + 1, "wgo_1fpsd"));
                    if (fields.Contains("wgo_fpsd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_fpsd") + 1, "wgo_fpsd"));
                    if (fields.Contains("wgo_easd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_easd") + 1, "wgo_easd"));
                    if (fields.Contains("wgo_nvrd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_nvrd") + 1, "wgo_nvrd"));
                    if (fields.Contains("wgo_prfpsd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wgo_prfpsd") + 1, "wgo_prfpsd"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wgonf,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wgonf", "wgonf");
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
                                        HealthCheckerFeedback.LogTableError("wgonf", dr, "Cannot read value from 'wgonf." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wgonf", dr, "Cannot read value from 'wgonf." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wgonf", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wgonf", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wgonf", dr, "Field 'wgonf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wgonf", dr, "Field 'wgonf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgonf,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wgonf,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wgonf GROUP BY id HAVING count(*) > 1", "wgonf");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wgonf", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgonf,Summary,Duplicates");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("wh_paydt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wh_paydt") + 1, "wh_paydt"));
                    if (fields.Contains("wh_actpydt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wh_actpydt") + 1, "wh_actpydt"));
                    if (fields.Contains("wh_pssdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wh_pssdate") + 1, "wh_pssdate"));
                    if (fields.Contains("wh_ep_date")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wh_ep_date") + 1, "wh_ep_date"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.whist,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM whist", "whist");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM whist GROUP BY id HAVING count(*) > 1", "whist");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("wn_birth")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wn_birth") + 1, "wn_birth"));
                    if (fields.Contains("wn_startdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wn_startdt") + 1, "wn_startdt"));
                    if (fields.Contains("wn_leavdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wn_leavdt") + 1, "wn_leavdt"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wname,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wname", "wname");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wname GROUP BY id HAVING count(*) > 1", "wname");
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
        /// Validate the Opera 3 'wp32py' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wp32py()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wp32py", "wp32py", "P32 Payments");

            if (Database.DoesTableExist("wp32py"))
            {
                string[] fields = Database.GetAllFieldNames("wp32py");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("wpy_week")) numericFields.Add("wpy_week");
                    if (fields.Contains("wpy_frmonth")) numericFields.Add("wpy_frmonth");
                    if (fields.Contains("wpy_amntpd")) numericFields.Add("wpy_amntpd");
                    if (fields.Contains("wpy_nettax")) numericFields.Add("wpy_nettax");
                    if (fields.Contains("wpy_netnic")) numericFields.Add("wpy_netnic");
                    if (fields.Contains("wpy_tomonth")) numericFields.Add("wpy_tomonth");
                    if (fields.Contains("wpy_eaamnt")) numericFields.Add("wpy_eaamnt");
                    if (fields.Contains("wpy_lvdue")) numericFields.Add("wpy_lvdue");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("wpy_dtepd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpy_dtepd") + 1, "wpy_dtepd"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wp32py,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wp32py", "wp32py");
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
                                        HealthCheckerFeedback.LogTableError("wp32py", dr, "Cannot read value from 'wp32py." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wp32py", dr, "Cannot read value from 'wp32py." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wp32py", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wp32py", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wp32py", dr, "Field 'wp32py." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wp32py", dr, "Field 'wp32py." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wp32py,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wp32py,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wp32py GROUP BY id HAVING count(*) > 1", "wp32py");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wp32py", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wp32py,Summary,Duplicates");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("wp_olddte")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wp_olddte") + 1, "wp_olddte"));
                    if (fields.Contains("wp_newdte")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wp_newdte") + 1, "wp_newdte"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wparm,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wparm", "wparm");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wparm GROUP BY id HAVING count(*) > 1", "wparm");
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
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("wy_moddate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wy_moddate") + 1, "wy_moddate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpayd,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wpayd", "wpayd");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wpayd GROUP BY id HAVING count(*) > 1", "wpayd");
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
        /// Validate the Opera 3 'wsqdhr' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wsqdhr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wsqdhr", "wsqdhr", "SSP QDs Prof Header");

            if (Database.DoesTableExist("wsqdhr"))
            {
                string[] fields = Database.GetAllFieldNames("wsqdhr");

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
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                    if (fields.Contains("wj_startdt")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wj_startdt") + 1, "wj_startdt"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsqdhr,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wsqdhr", "wsqdhr");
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
                                        HealthCheckerFeedback.LogTableError("wsqdhr", dr, "Cannot read value from 'wsqdhr." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wsqdhr", dr, "Cannot read value from 'wsqdhr." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wsqdhr", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wsqdhr", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wsqdhr", dr, "Field 'wsqdhr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wsqdhr", dr, "Field 'wsqdhr." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqdhr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsqdhr,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wsqdhr GROUP BY id HAVING count(*) > 1", "wsqdhr");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wsqdhr", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsqdhr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'wsspt' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_wsspt()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wsspt", "wsspt", "SSP Tables");

            if (Database.DoesTableExist("wsspt"))
            {
                string[] fields = Database.GetAllFieldNames("wsspt");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("ws_number")) numericFields.Add("ws_number");
                    if (fields.Contains("ws_ssprt")) numericFields.Add("ws_ssprt");
                    if (fields.Contains("ws_ssprg")) numericFields.Add("ws_ssprg");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsspt,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wsspt", "wsspt");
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
                                        HealthCheckerFeedback.LogTableError("wsspt", dr, "Cannot read value from 'wsspt." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wsspt", dr, "Cannot read value from 'wsspt." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("wsspt", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wsspt", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("wsspt", dr, "Field 'wsspt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("wsspt", dr, "Field 'wsspt." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsspt,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wsspt,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wsspt GROUP BY id HAVING count(*) > 1", "wsspt");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("wsspt", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wsspt,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'zcodat' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_zcodat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zcodat", "zcodat", "Company Controls");

            if (Database.DoesTableExist("zcodat"))
            {
                string[] fields = Database.GetAllFieldNames("zcodat");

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
                    if (fields.Contains("co_lastvrn")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lastvrn") + 1, "co_lastvrn"));
                    if (fields.Contains("co_lastesl")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lastesl") + 1, "co_lastesl"));
                    if (fields.Contains("co_lastssd")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lastssd") + 1, "co_lastssd"));
                    if (fields.Contains("co_lstesl2")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("co_lstesl2") + 1, "co_lstesl2"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zcodat,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM zcodat", "zcodat");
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
                                        HealthCheckerFeedback.LogTableError("zcodat", dr, "Cannot read value from 'zcodat." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zcodat", dr, "Cannot read value from 'zcodat." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("zcodat", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zcodat", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("zcodat", dr, "Field 'zcodat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zcodat", dr, "Field 'zcodat." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zcodat,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zcodat,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM zcodat GROUP BY id HAVING count(*) > 1", "zcodat");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("zcodat", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zcodat,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'zvonline' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_zvonline()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zvonline", "zvonline", "VAT Submissions");

            if (Database.DoesTableExist("zvonline"))
            {
                string[] fields = Database.GetAllFieldNames("zvonline");

                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidNumeric))
                {
                    if (fields.Contains("id")) numericFields.Add("id");
                    if (fields.Contains("vo_comm1")) numericFields.Add("vo_comm1");
                    if (fields.Contains("vo_comm2")) numericFields.Add("vo_comm2");
                    if (fields.Contains("vo_comm4")) numericFields.Add("vo_comm4");
                    if (fields.Contains("vo_comm6")) numericFields.Add("vo_comm6");
                    if (fields.Contains("vo_comm7")) numericFields.Add("vo_comm7");
                    if (fields.Contains("vo_comm8")) numericFields.Add("vo_comm8");
                    if (fields.Contains("vo_comm9")) numericFields.Add("vo_comm9");
                    if (fields.Contains("vo_subm1")) numericFields.Add("vo_subm1");
                    if (fields.Contains("vo_subm2")) numericFields.Add("vo_subm2");
                    if (fields.Contains("vo_subm4")) numericFields.Add("vo_subm4");
                    if (fields.Contains("vo_subm6")) numericFields.Add("vo_subm6");
                    if (fields.Contains("vo_subm7")) numericFields.Add("vo_subm7");
                    if (fields.Contains("vo_subm8")) numericFields.Add("vo_subm8");
                    if (fields.Contains("vo_subm9")) numericFields.Add("vo_subm9");
                    if (fields.Contains("vo_aas")) numericFields.Add("vo_aas");
                    if (fields.Contains("vo_origin")) numericFields.Add("vo_origin");
                }

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate))
                {
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fields.Contains("vo_date")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("vo_date") + 1, "vo_date"));
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zvonline,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM zvonline", "zvonline");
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
                                        HealthCheckerFeedback.LogTableError("zvonline", dr, "Cannot read value from 'zvonline." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zvonline", dr, "Cannot read value from 'zvonline." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("zvonline", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zvonline", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("zvonline", dr, "Field 'zvonline." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zvonline", dr, "Field 'zvonline." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvonline,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zvonline,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM zvonline GROUP BY id HAVING count(*) > 1", "zvonline");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("zvonline", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zvonline,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        /// <summary>
        /// Validate the Opera 3 'zwximf' table: unreadable numbers, very old dates, empty key fields and
        /// duplicate ids, as its sibling tables are checked.
        /// </summary>
        private void ValidateTable_zwximf()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zwximf", "zwximf", "PWX Changed Fields");

            if (Database.DoesTableExist("zwximf"))
            {
                string[] fields = Database.GetAllFieldNames("zwximf");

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
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximf,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximf", "zwximf");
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
                                        HealthCheckerFeedback.LogTableError("zwximf", dr, "Cannot read value from 'zwximf." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximf", dr, "Cannot read value from 'zwximf." + field + "'. Reason: " + exc.Message + ".", "id", "Id", firstPassFail);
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
                                        HealthCheckerFeedback.LogTableError("zwximf", dr, "Invalid date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zwximf", dr, "Suspect date '" + oldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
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
                                        HealthCheckerFeedback.LogTableWarning("zwximf", dr, "Field 'zwximf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximf", dr, "Field 'zwximf." + emptyField.Value + "' value is empty but should have a value", "id", "Id", firstPassFail);
                                    firstPassFail = false;
                                }
                            }
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximf,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.UniqueValue) && !HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximf,Summary,Duplicates");

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM zwximf GROUP BY id HAVING count(*) > 1", "zwximf");
                    if (dr != null)
                    {
                        int rowNo = 0;
                        while (dr.Read())
                        {
                            HealthCheckerFeedback.LogTableError("zwximf", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                            rowNo++;
                            if (rowNo == 100000) rowNo = 0;
                        }
                        dr.Close();
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximf,Summary,Duplicates");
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
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximt,Summary,Invalid values");

                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximt", "zwximt");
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

                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM zwximt GROUP BY id HAVING count(*) > 1", "zwximt");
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
