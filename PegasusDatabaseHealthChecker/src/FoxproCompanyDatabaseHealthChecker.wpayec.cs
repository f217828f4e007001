using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_wpayec()
        {
      HealthCheckerFeedback.LogPhaseStart("Table wpayec", "wpayec", "Tax Tables");
      if (this.Database.DoesTableExist("wpayec"))
      {
        string[] allFieldNames = this.Database.GetAllFieldNames("wpayec", "");
        List<string> stringList1 = new List<string>();
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDBNull))
        {
          if (((IEnumerable<string>) allFieldNames).Contains<string>("id"))
            stringList1.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDBNull) && ((IEnumerable<string>)allFieldNames).Contains<string>("we_number"))
                    stringList1.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDBNull) && ((IEnumerable<string>)allFieldNames).Contains<string>("we_intx"))
                    stringList1.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDBNull) && ((IEnumerable<string>)allFieldNames).Contains<string>("we_cmbw"))
                    stringList1.Add("we_cmbw");
            }
            List<KeyValuePair<int, string>> keyValuePairList1 = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForDateOldestCommonYear))
        {
          if (((IEnumerable<string>) allFieldNames).Contains<string>("datecreated"))
            keyValuePairList1.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDateOldestCommonYear) && ((IEnumerable<string>)allFieldNames).Contains<string>("datemodified"))
                    keyValuePairList1.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
            }
            List<KeyValuePair<int, string>> keyValuePairList2 = new List<KeyValuePair<int, string>>();
        if (((IEnumerable<string>) allFieldNames).Contains<string>("id"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("datecreated"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("datemodified"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("state"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (((IEnumerable<string>)allFieldNames).Contains<string>("we_number"))
                    keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_number") + 1, "we_number"));
                if (((IEnumerable<string>)allFieldNames).Contains<string>("we_intx"))
                    keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_intx") + 1, "we_intx"));
                if (((IEnumerable<string>)allFieldNames).Contains<string>("we_cmbw"))
                    keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_cmbw") + 1, "we_cmbw"));
            if (stringList1.Count > 0 || keyValuePairList1.Count > 0 || keyValuePairList2.Count > 0)
          {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpayec,Summary,Invalid values");
                    OleDbDataReader oleDbDataReader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM wpayec", "wpayec", "");
                    if (oleDbDataReader != null)
                    {
                        int num1 = 0;
                        bool isNewTable = true;
                        int num2 = 0;
                        string str = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oleDbDataReader.Read())
                        {
                            List<string> stringList2 = new List<string>();
                            foreach (string str1 in stringList1)
                            {
                                try
                                {
                                    str = oleDbDataReader[str1].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Cannot read value from 'wpayec." + str1 + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isNewTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Cannot read value from 'wpayec." + str1 + "'. Reason: " + ex.Message + ".", "id", "Id", isNewTable);
                                    stringList2.Add(str1);
                                    isNewTable = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Cannot read value from 'wpayec." + str1 + "'. Reason: " + ex.Message + ".", "id", "Id", isNewTable);
                                    isNewTable = false;
                                }
                                ++num1;
                                if (num1 == 100000)
                                {
                                    ++num2;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", (object)num2));
                                    num1 = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> keyValuePair in keyValuePairList1)
                            {
                                if (!oleDbDataReader.IsDBNull(keyValuePair.Key) && oleDbDataReader.GetDateTime(keyValuePair.Key).Year < 1899)
                                {
                                    DateTime dateTime = oleDbDataReader.GetDateTime(keyValuePair.Key);
                                    if (dateTime.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Invalid date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, "Suspect date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            bool flag2 = ((IEnumerable<string>)allFieldNames).Contains<string>("state") && oleDbDataReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> keyValuePair in keyValuePairList2)
                            {
                                if (!stringList2.Contains(keyValuePair.Value))
                                {
                                string index = keyValuePair.Value;
                                switch (index)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankOrEmptyValues))
                                        {
                                          if (oleDbDataReader.IsDBNull(keyValuePair.Key) || oleDbDataReader.GetDecimalSafe(keyValuePair.Key) == new Decimal(0) && !IsPreMigrationHealthCheck)
                                          {
                                            if (flag2)
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, "Field 'wpayec.id' value is empty but should have a value", "id", "Id", isNewTable);
                                            else
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Field 'wpayec.id' value is empty but should have a value", "id", "Id", isNewTable);
                                            isNewTable = false;
                                          }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankOrEmptyValues))
                                        {
                                          if (oleDbDataReader.IsDBNull(keyValuePair.Key) || oleDbDataReader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                          {
                                            if (flag2)
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, "Field 'wpayec.datecreated' value is empty but should have a value", "id", "Id", isNewTable);
                                            else
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Field 'wpayec.datecreated' value is empty but should have a value", "id", "Id", isNewTable);
                                            isNewTable = false;
                                          }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankOrEmptyValues))
                                        {
                                          if (oleDbDataReader.IsDBNull(keyValuePair.Key) || oleDbDataReader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                          {
                                            if (flag2)
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, "Field 'wpayec.datemodified' value is empty but should have a value", "id", "Id", isNewTable);
                                            else
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Field 'wpayec.datemodified' value is empty but should have a value", "id", "Id", isNewTable);
                                            isNewTable = false;
                                          }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankOrEmptyValues))
                                        {
                                          if (oleDbDataReader.IsDBNull(keyValuePair.Key) || oleDbDataReader.GetInt16Safe(keyValuePair.Key) == (short) 0)
                                          {
                                            if (flag2)
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, "Field 'wpayec.state' value is empty but should have a value", "id", "Id", isNewTable);
                                            else
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Field 'wpayec.state' value is empty but should have a value", "id", "Id", isNewTable);
                                            isNewTable = false;
                                          }
                                        }
                                        break;
                                    case "we_number":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueLessThanMinimum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = new Decimal(-9);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsLess<Decimal>(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", (object) decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueMoreThanMaximum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = 99M;
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsGreater<Decimal>(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", (object) decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        break;
                                    case "we_intx":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueLessThanMinimum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = new Decimal(-9999);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsLess<Decimal>(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_intx' value '{0}' is less than the expected minimum value '-9999' for this field", (object) decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueMoreThanMaximum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = new Decimal(99999);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsGreater<Decimal>(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_intx' value '{0}' is greater than the expected maximum value '99999' for this field", (object) decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        break;
                                    case "we_cmbw":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueLessThanMinimum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = new Decimal(-999999999);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsLess<Decimal>(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_cmbw' value '{0}' is less than the expected minimum value '-999999999' for this field", (object) decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueMoreThanMaximum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = new Decimal(9999999999L);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsGreater<Decimal>(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_cmbw' value '{0}' is greater than the expected maximum value '9999999999' for this field", (object) decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        break;
                                }
                                }
                            }
                        }
                        oleDbDataReader.Close();
                        oleDbDataReader = (OleDbDataReader) null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpayec,Summary,Invalid values");
                }
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.wpayec,Summary,Duplicates");
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && ((IEnumerable<string>) allFieldNames).Contains<string>("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            OleDbDataReader oleDbDataReader = this.Database.GetDataReader("SELECT id, count(*) FROM wpayec GROUP BY id HAVING count(*) > 1", "wpayec", "");
            if (oleDbDataReader != null)
            {
              int num = 0;
              while (oleDbDataReader.Read())
              {
                HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Duplicate values '" + oleDbDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", num == 0);
                ++num;
                if (num == 100000)
                  num = 0;
              }
              oleDbDataReader.Close();
              oleDbDataReader = (OleDbDataReader) null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.wpayec,Summary,Duplicates");
        }
      }
      HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
