using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Health Checks

        private void ValidateTable_pcontattr()
        {
            HealthCheckerFeedback.LogPhaseStart("Table pcontattr", "pcontattr", "Supplier Attributes");

            if (Database.DoesTableExist("pcontattr"))
            {
                // Get a list of all table field names
                String[] TableFieldNames = Database.GetAllFieldNames("pcontattr", "");

                // Field names that should not contain invalid characters
                List<String> TableFieldNamesToCheck = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainInvalidCharacters) && TableFieldNames.Contains("id"))
                    TableFieldNamesToCheck.Add("id");

                // Field names that should contain valid dates
                List<KeyValuePair<int, string>> DateFieldsToCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && TableFieldNames.Contains("datecreated"))
                    DateFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && TableFieldNames.Contains("datemodified"))
                    DateFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Field names that cannot contain empty values
                List<KeyValuePair<int, string>> EmptyFieldsToCheck = new List<KeyValuePair<int, string>>();
                if (TableFieldNames.Contains("id"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("id"), "id"));
                if (TableFieldNames.Contains("datecreated"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (TableFieldNames.Contains("datemodified"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (TableFieldNames.Contains("state"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("state"), "state"));
                if (TableFieldNames.Contains("ca_code"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("ca_code"), "ca_code"));
                if (TableFieldNames.Contains("ca_desc"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("ca_desc"), "ca_desc"));

                // If we have either fields to test valid characters on or fields to test valid dates on, or fields to test for lacking empty values..
                if ((TableFieldNamesToCheck.Count > 0) || (DateFieldsToCheck.Count > 0) || (EmptyFieldsToCheck.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.pcontattr,Summary,Invalid values");

                    // Read all records for the table and find any with wording in the above tested fields
                    SqlDataReader Detail = Database.GetDataReader("SELECT * FROM [pcontattr]", "pcontattr", "");

                    if (Detail != null)
                    {
                        Int32 BatchCheckValue = 0;
                        Boolean DisplayHeading = true;
                        Int32 BatchNumber = 0;
                        String CurrentDetail = String.Empty;

                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (Detail.Read()))
                        {
                            List<String> FieldFaultyList = new List<string>();

                            foreach (String TableFieldNameToCheck in TableFieldNamesToCheck)
                            {
                                try
                                {
                                    CurrentDetail = Detail[TableFieldNameToCheck].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Cannot read value from 'pcontattr." + TableFieldNameToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", DisplayHeading);
                                    else
                                        HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Cannot read value from 'pcontattr." + TableFieldNameToCheck + "'. Reason: " + ioe.Message + ".", "id", "Id", DisplayHeading);
                                    FieldFaultyList.Add(TableFieldNameToCheck);
                                    DisplayHeading = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Cannot read value from 'pcontattr." + TableFieldNameToCheck + "'. Reason: " + ex.Message + ".", "id", "Id", DisplayHeading);
                                    DisplayHeading = false;
                                }

                                BatchCheckValue++;
                                if (BatchCheckValue == 100000)
                                {
                                    BatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", BatchNumber));

                                    BatchCheckValue = 0;
                                }
                            }

                            foreach (var DateFieldToCheck in DateFieldsToCheck)
                            {
                                if (!Detail.IsDBNull(DateFieldToCheck.Key))
                                {
                                    // If the SQL function DATEPART(YYYY) is ever used on the field then the use of years prior to 1900 will crash.
                                    // As such Variant dates are not valid if the function is to be used.
                                    if (Detail.GetDateTime(DateFieldToCheck.Key).Year < 1899)
                                    {
                                        DateTime Tested = Detail.GetDateTime(DateFieldToCheck.Key);
                                        // Invalid date
                                        if (Tested.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Invalid date '" + Tested.ToString("dd/MM/yyyy") + "' in field '" + DateFieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("pcontattr", Detail, "Suspect date '" + Tested.ToString("dd/MM/yyyy") + "' in field '" + DateFieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            Boolean AmendmentInProgress = ((TableFieldNames.Contains("state")) && (Detail["state"].ToString() == "2"));

                            foreach (KeyValuePair<int, string> EmptyFieldToCheck in EmptyFieldsToCheck)
                            {
                                if (!FieldFaultyList.Contains(EmptyFieldToCheck.Value))
                                {
                                    var EmptyTest = false;
                                    switch (EmptyFieldToCheck.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                    EmptyTest = ((Detail.GetInt32Safe(EmptyFieldToCheck.Key) == 0) && (!IsPreMigrationHealthCheck));
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pcontattr", Detail, "Field 'pcontattr.id' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Field 'pcontattr.id' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                {
                                                    DateTime TestDate = Detail.GetDateTime(EmptyFieldToCheck.Key);
                                                    EmptyTest = (TestDate == VariantBlankDate);
                                                }
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pcontattr", Detail, "Field 'pcontattr.datecreated' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Field 'pcontattr.datecreated' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                {
                                                    DateTime TestDate = Detail.GetDateTime(EmptyFieldToCheck.Key);
                                                    EmptyTest = (TestDate == VariantBlankDate);
                                                }
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pcontattr", Detail, "Field 'pcontattr.datemodified' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Field 'pcontattr.datemodified' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                    EmptyTest = (Detail.GetInt16Safe(EmptyFieldToCheck.Key) == 0);
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pcontattr", Detail, "Field 'pcontattr.state' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Field 'pcontattr.state' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                        case "ca_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                    EmptyTest = (Detail.GetStringSafe(EmptyFieldToCheck.Key) == "");
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pcontattr", Detail, "Field 'pcontattr.ca_code' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Field 'pcontattr.ca_code' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                        case "ca_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                    EmptyTest = (Detail.GetStringSafe(EmptyFieldToCheck.Key) == "");
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pcontattr", Detail, "Field 'pcontattr.ca_desc' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Field 'pcontattr.ca_desc' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        Detail.Close();
                        Detail = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pcontattr,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pcontattr,Summary,Duplicates");

                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (TableFieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Read all records for the table and find the duplicates
                        SqlDataReader Detail = Database.GetDataReader("SELECT [id], count(*) FROM [pcontattr] GROUP BY [id] HAVING count(*) > 1", "pcontattr", "");

                        if (Detail != null)
                        {
                            Int32 BatchCheckValue = 0;
                            while (Detail.Read())
                            {
                                HealthCheckerFeedback.LogTableError("pcontattr", Detail, "Duplicate values '" + Detail.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (BatchCheckValue == 0));

                                BatchCheckValue++;
                                if (BatchCheckValue == 100000)
                                    BatchCheckValue = 0;
                            }
                            Detail.Close();
                            Detail = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pcontattr,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        private void ValidateTable_pdbufs()
        {
            HealthCheckerFeedback.LogPhaseStart("Table pdbufs", "pdbufs", "Dashboard Filters D");

            if (Database.DoesTableExist("pdbufs"))
            {
                // Get a list of all table field names
                String[] TableFieldNames = Database.GetAllFieldNames("pdbufs", "");

                // Field names that should not contain invalid characters
                List<String> TableFieldNamesToCheck = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainInvalidCharacters) && TableFieldNames.Contains("id"))
                    TableFieldNamesToCheck.Add("id");

                // Field names that should contain valid dates
                List<KeyValuePair<int, string>> DateFieldsToCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && TableFieldNames.Contains("datecreated"))
                    DateFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) && TableFieldNames.Contains("datemodified"))
                    DateFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Field names that cannot contain empty values
                List<KeyValuePair<int, string>> EmptyFieldsToCheck = new List<KeyValuePair<int, string>>();
                if (TableFieldNames.Contains("id"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("id"), "id"));
                if (TableFieldNames.Contains("datecreated"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (TableFieldNames.Contains("datemodified"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (TableFieldNames.Contains("state"))
                    EmptyFieldsToCheck.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("state"), "state"));

                // If we have either fields to test valid characters on or fields to test valid dates on, or fields to test for lacking empty values..
                if ((TableFieldNamesToCheck.Count > 0) || (DateFieldsToCheck.Count > 0) || (EmptyFieldsToCheck.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.pdbufs,Summary,Invalid values");

                    // Read all records for the table and find any with wording in the above tested fields
                    SqlDataReader Detail = Database.GetDataReader("SELECT * FROM [pdbufs]", "pdbufs", "");

                    if (Detail != null)
                    {
                        Int32 BatchCheckValue = 0;
                        Boolean DisplayHeading = true;
                        Int32 BatchNumber = 0;
                        String CurrentDetail = String.Empty;

                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (Detail.Read()))
                        {
                            List<String> FieldFaultyList = new List<string>();

                            foreach (String TableFieldNameToCheck in TableFieldNamesToCheck)
                            {
                                try
                                {
                                    CurrentDetail = Detail[TableFieldNameToCheck].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Cannot read value from 'pdbufs." + TableFieldNameToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", DisplayHeading);
                                    else
                                        HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Cannot read value from 'pdbufs." + TableFieldNameToCheck + "'. Reason: " + ioe.Message + ".", "id", "Id", DisplayHeading);
                                    FieldFaultyList.Add(TableFieldNameToCheck);
                                    DisplayHeading = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Cannot read value from 'pdbufs." + TableFieldNameToCheck + "'. Reason: " + ex.Message + ".", "id", "Id", DisplayHeading);
                                    DisplayHeading = false;
                                }

                                BatchCheckValue++;
                                if (BatchCheckValue == 100000)
                                {
                                    BatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", BatchNumber));

                                    BatchCheckValue = 0;
                                }
                            }

                            foreach (var DateFieldToCheck in DateFieldsToCheck)
                            {
                                if (!Detail.IsDBNull(DateFieldToCheck.Key))
                                {
                                    // If the SQL function DATEPART(YYYY) is ever used on the field then the use of years prior to 1900 will crash.
                                    // As such Variant dates are not valid if the function is to be used.
                                    if (Detail.GetDateTime(DateFieldToCheck.Key).Year < 1899)
                                    {
                                        DateTime Tested = Detail.GetDateTime(DateFieldToCheck.Key);
                                        // Invalid date
                                        if (Tested.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Invalid date '" + Tested.ToString("dd/MM/yyyy") + "' in field '" + DateFieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("pdbufs", Detail, "Suspect date '" + Tested.ToString("dd/MM/yyyy") + "' in field '" + DateFieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            Boolean AmendmentInProgress = ((TableFieldNames.Contains("state")) && (Detail["state"].ToString() == "2"));

                            foreach (KeyValuePair<int, string> EmptyFieldToCheck in EmptyFieldsToCheck)
                            {
                                if (!FieldFaultyList.Contains(EmptyFieldToCheck.Value))
                                {
                                    var EmptyTest = false;
                                    switch (EmptyFieldToCheck.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                    EmptyTest = ((Detail.GetInt32Safe(EmptyFieldToCheck.Key) == 0) && (!IsPreMigrationHealthCheck));
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pdbufs", Detail, "Field 'pdbufs.id' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Field 'pdbufs.id' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                {
                                                    DateTime TestDate = Detail.GetDateTime(EmptyFieldToCheck.Key);
                                                    EmptyTest = (TestDate == VariantBlankDate);
                                                }
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pdbufs", Detail, "Field 'pdbufs.datecreated' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Field 'pdbufs.datecreated' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                {
                                                    DateTime TestDate = Detail.GetDateTime(EmptyFieldToCheck.Key);
                                                    EmptyTest = (TestDate == VariantBlankDate);
                                                }
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pdbufs", Detail, "Field 'pdbufs.datemodified' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Field 'pdbufs.datemodified' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainEmptyValues))
                                            {
                                                if (!Detail.IsDBNull(EmptyFieldToCheck.Key))
                                                    EmptyTest = (Detail.GetInt16Safe(EmptyFieldToCheck.Key) == 0);
                                                else
                                                    EmptyTest = true;

                                                if (EmptyTest)
                                                {
                                                    if (AmendmentInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("pdbufs", Detail, "Field 'pdbufs.state' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Field 'pdbufs.state' value is empty but should have a value", "id", "Id", DisplayHeading);
                                                    DisplayHeading = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        Detail.Close();
                        Detail = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdbufs,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DoNotContainDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pdbufs,Summary,Duplicates");

                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (TableFieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Read all records for the table and find the duplicates
                        SqlDataReader Detail = Database.GetDataReader("SELECT [id], count(*) FROM [pdbufs] GROUP BY [id] HAVING count(*) > 1", "pdbufs", "");

                        if (Detail != null)
                        {
                            Int32 BatchCheckValue = 0;
                            while (Detail.Read())
                            {
                                HealthCheckerFeedback.LogTableError("pdbufs", Detail, "Duplicate values '" + Detail.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (BatchCheckValue == 0));

                                BatchCheckValue++;
                                if (BatchCheckValue == 100000)
                                    BatchCheckValue = 0;
                            }
                            Detail.Close();
                            Detail = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdbufs,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
