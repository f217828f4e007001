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
        /// <summary>
        /// Checks the wpayec table. It reports unreadable decimals, very old dates, empty required
        /// values and out-of-range numbers row by row, then looks for duplicate ids. All findings
        /// are keyed on id. Date findings are labelled "Unique ID", and every other finding is
        /// labelled "Id".
        /// </summary>
        private void ValidateTable_wpayec()
        {
      // Each phase start is matched by LogPhaseEnd at the end of the method. That call runs even
      // when the table does not exist, so the phase is always closed.
      HealthCheckerFeedback.LogPhaseStart("Table wpayec", "wpayec", "Tax Tables");
      if (this.Database.DoesTableExist("wpayec"))
      {
        string[] allFieldNames = this.Database.GetAllFieldNames("wpayec", "");
        List<string> decimalFields = new List<string>();
        // Columns listed here are read once per row, by name, only to see whether the provider can
        // convert the stored value. A value too large for its field surfaces in that loop as an
        // exception, not later in the switch.
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDBNull))
        {
          if (allFieldNames.Contains("id"))
            decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDBNull) && allFieldNames.Contains("we_number"))
                    decimalFields.Add("we_number");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDBNull) && allFieldNames.Contains("we_intx"))
                    decimalFields.Add("we_intx");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDBNull) && allFieldNames.Contains("we_cmbw"))
                    decimalFields.Add("we_cmbw");
            }
            // Each date column is paired with its reader ordinal, which is its index in
            // allFieldNames plus one, because the query puts recno first. For example, if
            // "datecreated" is at index 1 it is read at ordinal 2. This holds only while "*"
            // returns the fields in the same order as GetAllFieldNames.
            List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForDateOldestCommonYear))
        {
          if (allFieldNames.Contains("datecreated"))
            dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDateOldestCommonYear) && allFieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
            }
            // Every known column that exists is listed whatever rules are enabled, because each
            // switch case tests its own rule. The switch visits columns in this order.
            List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
        if (allFieldNames.Contains("id"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
        if (allFieldNames.Contains("datecreated"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (allFieldNames.Contains("datemodified"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (allFieldNames.Contains("state"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("we_number"))
                    fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_number") + 1, "we_number"));
                if (allFieldNames.Contains("we_intx"))
                    fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_intx") + 1, "we_intx"));
                if (allFieldNames.Contains("we_cmbw"))
                    fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("we_cmbw") + 1, "we_cmbw"));
            // If all three lists are empty, the table is not read and no invalid-values timing is
            // logged.
            if (decimalFields.Count > 0 || dateFields.Count > 0 || fieldsToCheck.Count > 0)
          {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpayec,Summary,Invalid values");
                    // RecNo() adds the record number as the first column, which is why every
                    // ordinal above is offset by one.
                    OleDbDataReader oleDbDataReader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM wpayec", "wpayec", "");
                    // With no reader, the row checks are skipped, but the end time below is still
                    // logged.
                    if (oleDbDataReader != null)
                    {
                        // This counts field reads in the decimal loop, not rows, and it carries
                        // over from row to row. With all four decimal fields present, a batch
                        // message appears every 25,000 rows (100000 / 4). With the null rule off,
                        // the counter never moves.
                        int count = 0;
                        // isNewTable starts true and is only ever set to false, so only the first
                        // finding of the scan passes true. Date findings pass their own true and
                        // leave it unchanged.
                        bool isNewTable = true;
                        int batchCount = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is tested once per row, so the current row still finishes
                        // every check.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oleDbDataReader.Read())
                        {
                            // This list is rebuilt for every row, so a column that fails on one
                            // row is still checked on the next.
                            List<string> invalidFields = new List<string>();
                            foreach (string fieldName in decimalFields)
                            {
                                try
                                {
                                    fieldValue = oleDbDataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This matches the provider's message by prefix, so other
                                    // wording falls to the generic text. Only this catch adds the
                                    // column to invalidFields.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Cannot read value from 'wpayec." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isNewTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Cannot read value from 'wpayec." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isNewTable);
                                    invalidFields.Add(fieldName);
                                    isNewTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types do not add the column to
                                    // invalidFields, so the switch still reads it for this row.
                                    HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Cannot read value from 'wpayec." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isNewTable);
                                    isNewTable = false;
                                }
                                ++count;
                                if (count == 100000)
                                {
                                    ++batchCount;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> keyValuePair in dateFields)
                            {
                                // Null dates and dates from 1899 onward are not reported. Dates
                                // from 1753 to 1898 give a warning, and earlier dates give an
                                // error. For example, 15/06/1700 is an error, 15/06/1850 is a
                                // warning, and 02/01/1899 passes.
                                if (!oleDbDataReader.IsDBNull(keyValuePair.Key) && oleDbDataReader.GetDateTime(keyValuePair.Key).Year < 1899)
                                {
                                    DateTime dateTime = oleDbDataReader.GetDateTime(keyValuePair.Key);
                                    if (dateTime.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Invalid date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, "Suspect date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // A state of "2" marks the row as deleted. On such rows, only the
                            // empty-value findings become warnings, and range findings keep their
                            // level. Without a state column, no row counts as deleted.
                            bool isDeleted = allFieldNames.Contains("state") && oleDbDataReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> keyValuePair in fieldsToCheck)
                            {
                                // This skips only columns whose read threw
                                // InvalidOperationException in the decimal loop on this row.
                                if (!invalidFields.Contains(keyValuePair.Value))
                                {
                                string index = keyValuePair.Value;
                                switch (index)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForBlankOrEmptyValues))
                                        {
                                          // && binds tighter than ||, so this reads as IsDBNull ||
                                          // (zero && !IsPreMigrationHealthCheck). A null id is
                                          // always reported, but an id of zero is reported only
                                          // after migration.
                                          if (oleDbDataReader.IsDBNull(keyValuePair.Key) || oleDbDataReader.GetDecimalSafe(keyValuePair.Key) == new Decimal(0) && !IsPreMigrationHealthCheck)
                                          {
                                            if (isDeleted)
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
                                          // A null date and a date equal to VariantBlankDate both
                                          // count as empty. Any other date, however old, is left
                                          // to the old-date check.
                                          if (oleDbDataReader.IsDBNull(keyValuePair.Key) || oleDbDataReader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                          {
                                            if (isDeleted)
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
                                            if (isDeleted)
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
                                          // A null state and a state of 0 both count as empty. A
                                          // state of 0 is not "2", so it is reported as an error.
                                          if (oleDbDataReader.IsDBNull(keyValuePair.Key) || oleDbDataReader.GetInt16Safe(keyValuePair.Key) == 0)
                                          {
                                            if (isDeleted)
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, "Field 'wpayec.state' value is empty but should have a value", "id", "Id", isNewTable);
                                            else
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Field 'wpayec.state' value is empty but should have a value", "id", "Id", isNewTable);
                                            isNewTable = false;
                                          }
                                        }
                                        break;
                                    case "we_number":
                                        // In every range check below, a zero value is exempt from
                                        // both bounds and a null value is never compared.
                                        // decimalSafe is used only in the message. For we_number,
                                        // -9 to 99 is allowed and findings are errors, so -10 and
                                        // 100 are reported.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueLessThanMinimum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = new Decimal(-9);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsLess(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", decimalSafe), "id", "Id", isNewTable);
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
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsGreater(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        break;
                                    case "we_intx":
                                        // For we_intx, -9999 to 99999 is the expected range and
                                        // findings are only warnings. For example, -10000 and
                                        // 100000 are reported.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueLessThanMinimum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = new Decimal(-9999);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsLess(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_intx' value '{0}' is less than the expected minimum value '-9999' for this field", decimalSafe), "id", "Id", isNewTable);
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
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsGreater(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_intx' value '{0}' is greater than the expected maximum value '99999' for this field", decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        break;
                                    case "we_cmbw":
                                        // For we_cmbw, -999999999 to 9999999999 is expected and
                                        // findings are warnings. The minimum has nine digits and
                                        // the maximum has ten.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueLessThanMinimum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            Decimal valueToCompare = new Decimal(-999999999);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsLess(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_cmbw' value '{0}' is less than the expected minimum value '-999999999' for this field", decimalSafe), "id", "Id", isNewTable);
                                              isNewTable = false;
                                            }
                                          }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueMoreThanMaximum))
                                        {
                                          if (!oleDbDataReader.IsDBNull(keyValuePair.Key))
                                          {
                                            Decimal decimalSafe = oleDbDataReader.GetDecimalSafe(keyValuePair.Key);
                                            // 9999999999 exceeds int.MaxValue, so the literal is a
                                            // long, and the conversion to Decimal is exact.
                                            Decimal valueToCompare = new Decimal(9999999999L);
                                            if (decimalSafe != new Decimal(0) && oleDbDataReader.FieldValueIsGreater(keyValuePair.Key, valueToCompare))
                                            {
                                              HealthCheckerFeedback.LogTableWarning("wpayec", oleDbDataReader, string.Format("Field 'wpayec.we_cmbw' value '{0}' is greater than the expected maximum value '9999999999' for this field", decimalSafe), "id", "Id", isNewTable);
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
                        oleDbDataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpayec,Summary,Invalid values");
                }
        // The duplicate check starts even if the scan above was cancelled, but its query is
        // skipped once cancellation is set.
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.wpayec,Summary,Duplicates");
          // Duplicate ids are checked only after migration, in the same way that a zero id is
          // reported only after migration.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // This returns one row per repeated id value with its count. For example, several rows
            // that share an id of zero are reported once.
            OleDbDataReader oleDbDataReader = this.Database.GetDataReader("SELECT id, count(*) FROM wpayec GROUP BY id HAVING count(*) > 1", "wpayec", "");
            if (oleDbDataReader != null)
            {
              int num = 0;
              // Cancellation is not tested inside this loop.
              while (oleDbDataReader.Read())
              {
                // The first-error flag is true for the 1st, 100,001st and 200,001st groups,
                // because the counter wraps at 100000.
                HealthCheckerFeedback.LogTableError("wpayec", oleDbDataReader, "Duplicate values '" + oleDbDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", num == 0);
                ++num;
                if (num == 100000)
                  num = 0;
              }
              oleDbDataReader.Close();
              oleDbDataReader = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.wpayec,Summary,Duplicates");
        }
      }
      HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
