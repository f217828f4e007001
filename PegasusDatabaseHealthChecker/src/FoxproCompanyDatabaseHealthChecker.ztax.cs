using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    private void ValidateTable_ztax()
    {
      HealthCheckerFeedback.LogPhaseStart("Table ztax", "ztax", "VAT Rates");
      if (this.Database.DoesTableExist("ztax"))
      {
        string[] allFieldNames = this.Database.GetAllFieldNames("ztax", "");
        List<string> stringList1 = new List<string>();
        if (this.DoCheckRule(HealthCheckerRuleTypes.SuspectDataNull) && ((IEnumerable<string>) allFieldNames).Contains<string>("id"))
          stringList1.Add("id");
        if (this.DoCheckRule(HealthCheckerRuleTypes.SuspectDataNull) && ((IEnumerable<string>) allFieldNames).Contains<string>("tx_rate1"))
          stringList1.Add("tx_rate1");
        if (this.DoCheckRule(HealthCheckerRuleTypes.SuspectDataNull) && ((IEnumerable<string>) allFieldNames).Contains<string>("tx_rate2"))
          stringList1.Add("tx_rate2");
        List<KeyValuePair<int, string>> keyValuePairList1 = new List<KeyValuePair<int, string>>();
        if (this.DoCheckRule(HealthCheckerRuleTypes.AggressiveAuditing) && ((IEnumerable<string>) allFieldNames).Contains<string>("datecreated"))
          keyValuePairList1.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (this.DoCheckRule(HealthCheckerRuleTypes.AggressiveAuditing) && ((IEnumerable<string>) allFieldNames).Contains<string>("datemodified"))
          keyValuePairList1.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (this.DoCheckRule(HealthCheckerRuleTypes.AggressiveAuditing) && ((IEnumerable<string>) allFieldNames).Contains<string>("tx_rate1dy"))
          keyValuePairList1.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_rate1dy") + 1, "tx_rate1dy"));
        if (this.DoCheckRule(HealthCheckerRuleTypes.AggressiveAuditing) && ((IEnumerable<string>) allFieldNames).Contains<string>("tx_rate2dy"))
          keyValuePairList1.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_rate2dy") + 1, "tx_rate2dy"));
        List<KeyValuePair<int, string>> keyValuePairList2 = new List<KeyValuePair<int, string>>();
        if (((IEnumerable<string>) allFieldNames).Contains<string>("id"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("datecreated"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("datemodified"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("state"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("tx_ctrytyp"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_ctrytyp") + 1, "tx_ctrytyp"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("tx_trantyp"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_trantyp") + 1, "tx_trantyp"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("tx_code"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_code") + 1, "tx_code"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("tx_desc"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_desc") + 1, "tx_desc"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("tx_rate1"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_rate1") + 1, "tx_rate1"));
        if (((IEnumerable<string>) allFieldNames).Contains<string>("tx_rate2"))
          keyValuePairList2.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_rate2") + 1, "tx_rate2"));
        if (stringList1.Count > 0 || keyValuePairList1.Count > 0 || keyValuePairList2.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.ztax,Summary,Invalid values");
          OleDbDataReader dataReader1 = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM ztax", "ztax", "");
          if (dataReader1 != null)
          {
            int num1 = 0;
                        bool Ok = true;
            int num2 = 0;
            string str1 = string.Empty;
            while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader1.Read())
            {
              List<string> stringList2 = new List<string>();
              foreach (string str2 in stringList1)
              {
                try
                {
                  // ToString forces the provider to convert the value, so a field the OLE DB
                  // provider cannot decode throws here; the string itself is not used.
                  str1 = dataReader1[str2].ToString();
                }
                catch (InvalidOperationException ex)
                {
                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Cannot read value from 'ztax." + str2 + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                  else
                    HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Cannot read value from 'ztax." + str2 + "'. Reason: " + ex.Message + ".", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                  // Only fields that failed with InvalidOperationException are added to this
                  // per-row list, so the later checks skip them and do not read the same
                  // undecodable value again. A field failing with any other exception is not added
                  // and is still checked below.
                  stringList2.Add(str2);
                  // Once any problem has been logged for a row, Ok becomes false and is passed to
                  // later log calls for the rest of the scan; it is never reset to true.
                  Ok = false;
                }
                catch (Exception ex)
                {
                  HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Cannot read value from 'ztax." + str2 + "'. Reason: " + ex.Message + ".", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                  Ok = false;
                }
                // This counter advances once per null-checked field, not once per row. With three
                // fields it reaches 100000 after about 33334 rows, so each batch message covers
                // fewer rows as more fields are checked.
                ++num1;
                if (num1 == 100000)
                {
                  ++num2;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", (object) num2));
                  num1 = 0;
                }
              }
              foreach (KeyValuePair<int, string> keyValuePair in keyValuePairList1)
              {
                // GetDateTime is only reached when the field is not null. Years 1753 to 1898 are
                // reported as a warning, and years before 1753 as an error.
                if (!dataReader1.IsDBNull(keyValuePair.Key) && dataReader1.GetDateTime(keyValuePair.Key).Year < 1899)
                {
                  DateTime dateTime = dataReader1.GetDateTime(keyValuePair.Key);
                  // Dates before 1753 are treated as errors, while later dates before 1899 only
                  // raise the "very old date" warning.
                  if (dateTime.Year < 1753)
                    HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Invalid date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Suspect date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }
              // A row whose state field reads "2" has its missing values reported as warnings
              // rather than errors. If the table has no state field, every row counts as not being
              // in that state.
              bool flag = ((IEnumerable<string>) allFieldNames).Contains<string>("state") && dataReader1["state"].ToString() == "2";
              foreach (KeyValuePair<int, string> keyValuePair in keyValuePairList2)
              {
                // Fields that threw while being read above are skipped so the same bad value does
                // not cause a second exception or a duplicate report.
                if (!stringList2.Contains(keyValuePair.Value))
                {
                  switch (keyValuePair.Value)
                  {
                    case "id":
                      // Because of operator precedence, a null id is always reported, but an id of
                      // zero is reported only when this is not a pre-migration check.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader1.IsDBNull(keyValuePair.Key) || dataReader1.GetDecimalSafe(keyValuePair.Key) == new Decimal(0) && !this.IsPreMigrationHealthCheck))
                      {
                        if (flag)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Field 'ztax.id' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Field 'ztax.id' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "datecreated":
                      // A date equal to VariantBlankDate counts as empty in the same way as a null
                      // date.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader1.IsDBNull(keyValuePair.Key) || dataReader1.GetDateTime(keyValuePair.Key) == this.VariantBlankDate))
                      {
                        if (flag)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Field 'ztax.datecreated' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Field 'ztax.datecreated' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "datemodified":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader1.IsDBNull(keyValuePair.Key) || dataReader1.GetDateTime(keyValuePair.Key) == this.VariantBlankDate))
                      {
                        if (flag)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Field 'ztax.datemodified' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Field 'ztax.datemodified' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "state":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader1.IsDBNull(keyValuePair.Key) || dataReader1.GetInt16Safe(keyValuePair.Key) == (short) 0))
                      {
                        if (flag)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Field 'ztax.state' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Field 'ztax.state' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_ctrytyp":
                      // Null codes are skipped by the recognition check and left to the emptiness
                      // check below. An empty string is not one of the four codes, so it is
                      // reported by both checks.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes) && !dataReader1.IsDBNull(keyValuePair.Key))
                      {
                        string stringSafe = dataReader1.GetStringSafe(keyValuePair.Key);
                        // The comparison is exact and case-sensitive, so a padded or lowercase
                        // code is reported as unrecognised.
                        if (stringSafe != "H" && stringSafe != "N" && stringSafe != "R" && stringSafe != "U")
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Unrecognized code '" + stringSafe.ToKeyDisplayText() + "' in field 'ztax." + keyValuePair.Value + "'. Recognized codes are 'H, N, R, U'", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                        }
                      }
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader1.IsDBNull(keyValuePair.Key) || dataReader1.GetStringSafe(keyValuePair.Key) == ""))
                      {
                        if (flag)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Field 'ztax.tx_ctrytyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Field 'ztax.tx_ctrytyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_trantyp":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes) && !dataReader1.IsDBNull(keyValuePair.Key))
                      {
                        string stringSafe = dataReader1.GetStringSafe(keyValuePair.Key);
                        // The codes are tested here in a different order from the message text,
                        // which lists them alphabetically. Both lists must be kept in step when a
                        // code is added or removed.
                        if (stringSafe != "F" && stringSafe != "N" && stringSafe != "P" && stringSafe != "R" && stringSafe != "S" && stringSafe != "U" && stringSafe != "V" && stringSafe != "J")
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Unrecognized code '" + stringSafe.ToKeyDisplayText() + "' in field 'ztax." + keyValuePair.Value + "'. Recognized codes are 'F, J, N, P, R, S, U, V'", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                        }
                      }
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader1.IsDBNull(keyValuePair.Key) || dataReader1.GetStringSafe(keyValuePair.Key) == ""))
                      {
                        if (flag)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Field 'ztax.tx_trantyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Field 'ztax.tx_trantyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_code":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader1.IsDBNull(keyValuePair.Key) || dataReader1.GetStringSafe(keyValuePair.Key) == ""))
                      {
                        if (flag)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Field 'ztax.tx_code' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Field 'ztax.tx_code' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_desc":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader1.IsDBNull(keyValuePair.Key) || dataReader1.GetStringSafe(keyValuePair.Key) == ""))
                      {
                        if (flag)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, "Field 'ztax.tx_desc' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader1, "Field 'ztax.tx_desc' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_rate1":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.ArithmeticMinimumLessEqualsThan) && !dataReader1.IsDBNull(keyValuePair.Key))
                      {
                        Decimal decimalSafe = dataReader1.GetDecimalSafe(keyValuePair.Key);
                        Decimal num3 = new Decimal(-9999);
                        // A rate of exactly zero is never reported, even though zero already lies
                        // inside the range. The limit test uses FieldValueIsLess on the field
                        // rather than the decoded decimal.
                        if (decimalSafe != new Decimal(0) && dataReader1.FieldValueIsLess(keyValuePair.Key, num3))
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, string.Format("Field 'ztax.tx_rate1' value '{0}' is less than the expected minimum value '-9999' for this field", (object) decimalSafe), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                        }
                      }
                      if (this.DoCheckRule(HealthCheckerRuleTypes.ArithmeticMaximumGreaterEqualsThan) && !dataReader1.IsDBNull(keyValuePair.Key))
                      {
                        Decimal decimalSafe = dataReader1.GetDecimalSafe(keyValuePair.Key);
                        Decimal num3 = new Decimal(99999);
                        // Values are compared against 99999, so -9999.5 is reported as below the
                        // minimum and 100000 as above the maximum, while 0 and values within the
                        // range pass.
                        if (decimalSafe != new Decimal(0) && dataReader1.FieldValueIsGreater(keyValuePair.Key, num3))
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, string.Format("Field 'ztax.tx_rate1' value '{0}' is greater than the expected maximum value '99999' for this field", (object) decimalSafe), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                          continue;
                        }
                        continue;
                      }
                      continue;
                    case "tx_rate2":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.ArithmeticMinimumLessEqualsThan) && !dataReader1.IsDBNull(keyValuePair.Key))
                      {
                        Decimal decimalSafe = dataReader1.GetDecimalSafe(keyValuePair.Key);
                        Decimal num3 = new Decimal(-9999);
                        if (decimalSafe != new Decimal(0) && dataReader1.FieldValueIsLess(keyValuePair.Key, num3))
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, string.Format("Field 'ztax.tx_rate2' value '{0}' is less than the expected minimum value '-9999' for this field", (object) decimalSafe), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                        }
                      }
                      if (this.DoCheckRule(HealthCheckerRuleTypes.ArithmeticMaximumGreaterEqualsThan) && !dataReader1.IsDBNull(keyValuePair.Key))
                      {
                        Decimal decimalSafe = dataReader1.GetDecimalSafe(keyValuePair.Key);
                        Decimal num3 = new Decimal(99999);
                        if (decimalSafe != new Decimal(0) && dataReader1.FieldValueIsGreater(keyValuePair.Key, num3))
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader1, string.Format("Field 'ztax.tx_rate2' value '{0}' is greater than the expected maximum value '99999' for this field", (object) decimalSafe), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                          continue;
                        }
                        continue;
                      }
                      continue;
                    default:
                      continue;
                  }
                }
              }
            }
            // The reader is closed here even after a cancellation ends the loop early. If the
            // provider returned null, nothing is read and only the start and end times are logged.
            dataReader1.Close();
            dataReader1 = (OleDbDataReader) null;
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.ztax,Summary,Invalid values");
        }
        if (this.DoCheckRule(HealthCheckerRuleTypes.DuplicateDetection))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.ztax,Summary,Duplicates");
          // The combined-key duplicate check runs only when all three key columns exist, since the
          // GROUP BY query names each of them.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && ((IEnumerable<string>) allFieldNames).Contains<string>("tx_code") && ((IEnumerable<string>) allFieldNames).Contains<string>("tx_ctrytyp") && ((IEnumerable<string>) allFieldNames).Contains<string>("tx_trantyp"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Rows sharing the same tx_code, tx_ctrytyp and tx_trantyp are grouped together, and
            // each group is reported once, however many copies it has.
            OleDbDataReader dataReader2 = this.Database.GetDataReader("SELECT tx_code, tx_ctrytyp, tx_trantyp, count(*) FROM ztax GROUP BY tx_code, tx_ctrytyp, tx_trantyp HAVING count(*) > 1", "ztax", "");
            if (dataReader2 != null)
            {
              int num = 0;
              while (dataReader2.Read())
              {
                // The final argument is true only for the first duplicate group, and again each
                // time the counter wraps after 100000 groups. This differs from the true or false
                // flag used by the field checks.
                HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader2, "Duplicate values '" + dataReader2.GetExpression("tx_code|tx_ctrytyp|tx_trantyp") + "' found in 'tx_code|tx_ctrytyp|tx_trantyp'. This should be unique.", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", num == 0);
                ++num;
                if (num == 100000)
                  num = 0;
              }
              dataReader2.Close();
              dataReader2 = (OleDbDataReader) null;
            }
          }
          // The id duplicate check is skipped during pre-migration checks, in line with zero ids
          // being allowed at that stage.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && ((IEnumerable<string>) allFieldNames).Contains<string>("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            OleDbDataReader dataReader2 = this.Database.GetDataReader("SELECT id, count(*) FROM ztax GROUP BY id HAVING count(*) > 1", "ztax", "");
            if (dataReader2 != null)
            {
              int num = 0;
              while (dataReader2.Read())
              {
                HealthCheckerFeedback.LogTableError("ztax", (IDataReader) dataReader2, "Duplicate values '" + dataReader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", num == 0);
                ++num;
                if (num == 100000)
                  num = 0;
              }
              dataReader2.Close();
              dataReader2 = (OleDbDataReader) null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.ztax,Summary,Duplicates");
        }
      }
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
