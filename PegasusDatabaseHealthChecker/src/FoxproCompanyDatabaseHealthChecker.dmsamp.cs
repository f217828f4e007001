  using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
  using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
  using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
  using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
  using System;
  using System.Collections.Generic;
  using System.Data.OleDb;
  using System.Linq;
  
  namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
  {
      internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
      {
  
          /// <summary>
          /// Checks the dmsamp table when it exists. It reads every row once for unreadable
          /// numbers, old dates, blank required values and out-of-range amounts, then runs a
          /// separate grouped query for duplicate ids. Each field is checked only if it is present
          /// in the table, and each kind of check only if its rule is enabled.
          /// </summary>
          private void ValidateTable_dmsamp()
          {
              HealthCheckerFeedback.LogPhaseStart("Table dmsamp", "dmsamp", "Samples");
              if (Database.DoesTableExist("dmsamp"))
              {
                  var vTableFields = Database.GetAllFieldNames("dmsamp", "");
                  List<string> vNumFields = new List<string>();
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule1) && vTableFields.Contains("id")) vNumFields.Add("id");
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule1) && vTableFields.Contains("compid")) vNumFields.Add("compid");
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule1) && vTableFields.Contains("contid")) vNumFields.Add("contid");
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule1) && vTableFields.Contains("qty")) vNumFields.Add("qty");
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule1) && vTableFields.Contains("itemval")) vNumFields.Add("itemval");
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule1) && vTableFields.Contains("totval")) vNumFields.Add("totval");
  
                  // Date fields
                  List<KeyValuePair<int, string>> vDatFieldList = new List<KeyValuePair<int, string>>();
                  // The +1 allows for the recno column at ordinal 0. For example, a field at
                  // schema index 3 is read at reader ordinal 4.
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule2) && vTableFields.Contains("datecreated")) vDatFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule2) && vTableFields.Contains("datemodified")) vDatFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule2) && vTableFields.Contains("date")) vDatFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("date") + 1, "date"));
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule2) && vTableFields.Contains("calldate")) vDatFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("calldate") + 1, "calldate"));
  
                  // Blank Fields
                  List<KeyValuePair<int, string>> vBlankFieldList = new List<KeyValuePair<int, string>>();
                  // This list is built whatever the state of Rule1 and Rule2, so the blank and
                  // range checks can run even when the numeric-read and date checks are turned
                  // off. Each case still tests its own rule.
                  if (vTableFields.Contains("id")) vBlankFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("id") + 1, "id"));
                  if (vTableFields.Contains("datecreated")) vBlankFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                  if (vTableFields.Contains("datemodified")) vBlankFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                  if (vTableFields.Contains("state")) vBlankFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("state") + 1, "state"));
                  if (vTableFields.Contains("qty")) vBlankFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("qty") + 1, "qty"));
                  if (vTableFields.Contains("itemval")) vBlankFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("itemval") + 1, "itemval"));
                  if (vTableFields.Contains("totval")) vBlankFieldList.Add(new KeyValuePair<int, string>(vTableFields.GetArrayIndex("totval") + 1, "totval"));
  
                  // The row scan and its timing entries are skipped entirely when none of the
                  // checked fields exist in the table.
                  if (vNumFields.Count > 0 || vDatFieldList.Count > 0 || vBlankFieldList.Count > 0)
                  {
                      HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
                      HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmsamp,Summary,Invalid values");
                      // RecNo() is selected first, so it takes ordinal 0 and every table field
                      // moves up one position. This is why the date and blank lists store
                      // GetArrayIndex(...) + 1. If this column is removed or reordered, every
                      // ordinal-based read will hit the wrong field.
                      OleDbDataReader vDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmsamp", "dmsamp", "");
                      if (vDataReader != null)
                      {
                          Int32 vRecordCount = 0;
                          bool vFirstRowFault = true;
                          Int32 vBatchesProcessed = 0;
                          string vFieldValue = string.Empty;
                          // Cancellation is checked before each row, so a cancelled run stops
                          // between rows and still closes the reader and logs the end time.
                          while (!HealthCheckerFeedback.Result.ProcessCancelled && vDataReader.Read())
                          {
                              List<string> vValueReadErrorFieldNames = new List<string>();
                              foreach (string vField in vNumFields)
                              {
                                  try
                                  {
                                      vFieldValue = vDataReader[vField].ToString();
                                  }
                                  catch (System.InvalidOperationException ex)
                                  {
                                      // The OLE DB provider raises this message when a stored
                                      // decimal cannot fit the type it is converted to. The report
                                      // names overflow as the likely cause. Any other
                                      // InvalidOperationException is reported with its own
                                      // message.
                                      if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                              , vDataReader
                                              , "Cannot read value from 'dmsamp." + vField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."
                                              , "id", "Id", vFirstRowFault);
                                      else
                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                              , vDataReader
                                              , "Cannot read value from 'dmsamp." + vField + "'. Reason: " + ex.Message + "."
                                              , "id", "Id", vFirstRowFault);
  
                                      // The field is recorded so that the blank and range checks
                                      // later in this row skip it. Reading it again would throw
                                      // the same exception.
                                      vValueReadErrorFieldNames.Add(vField);
                                      // vFirstRowFault stays true until the first fault in this
                                      // scan has been logged, and then it is passed as false for
                                      // every later fault.
                                      vFirstRowFault = false;
                                      continue;
                                  }
                                  catch (Exception ex)
                                  {
                                      HealthCheckerFeedback.LogTableError("dmsamp"
                                          , vDataReader
                                          , "Cannot read value from 'dmsamp." + vField + "'. Reason: " + ex.Message + "."
                                          , "id", "Id", vFirstRowFault);
                                      vFirstRowFault = false;
                                  }
                                  finally
                                  {
                                      // Progress is reported every time this counter reaches
                                      // 100000, and then the counter resets. The batch number in
                                      // the message is the running total of those resets.
                                      vRecordCount++;
                                      if (vRecordCount == 100000)
                                      {
                                          vBatchesProcessed++;
                                          HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {vBatchesProcessed}");
                                          vRecordCount = 0;
                                      }
                                  }
                              }
  
                              // CHECK DATE FIELD VALUES
                              foreach (KeyValuePair<int, string> vKvp in vDatFieldList)
                              {
                                  // Only non-null dates earlier than 1899 are examined. A year
                                  // below 1753 is an error, because 1753 is the lowest year a SQL
                                  // Server datetime can hold. A year from 1753 to 1898, such as
                                  // 1800, is only a warning.
                                  if (!vDataReader.IsDBNull(vKvp.Key) && vDataReader.GetDateTime(vKvp.Key).Year < 1899)
                                  {
                                      DateTime vFieldValueDateTime = vDataReader.GetDateTime(vKvp.Key);
                                      if (vFieldValueDateTime.Year < 1753)
                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                              , vDataReader
                                              , "Invalid date '" + vFieldValueDateTime.ToString("dd/MM/yyyy") + "' in field '" + vKvp.Value + "'. Cannot have a date prior to 01/01/1753."
                                              , "id", "Unique ID", true);
                                      else
                                          HealthCheckerFeedback.LogTableWarning("dmsamp"
                                              , vDataReader
                                              , "Suspect date '" + vFieldValueDateTime.ToString("dd/MM/yyyy") + "' in field '" + vKvp.Value + "'. Very old date encountered."
                                              , "id", "Unique ID", true);
                                  }
                              }
  
                              // If the 'State' field exists, check the value and if it is 2, all the remaining fields
                              // will log a WARNING not an ERROR when they have missing values. If the State field doesn't exist
                              // then an ERROR will be logged for the missing fields.
                              bool vStateZero = vTableFields.Contains("state") && vDataReader["state"].ToString() == "2";
                              foreach (KeyValuePair<int, string> vKvp in vBlankFieldList)
                              {
                                  // Fields that already failed to read in this row are skipped, so
                                  // each unreadable value is reported only once.
                                  if (!vValueReadErrorFieldNames.Contains(vKvp.Value))
                                  {
                                      switch (vKvp.Value)
                                      {
                                          case "id":
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule6))
                                              {
                                                  if (vDataReader.IsDBNull(vKvp.Key) || vDataReader.GetDecimalSafe(vKvp.Key) == Decimal.Zero
                                                      && !IsPreMigrationHealthCheck)
                                                  {
                                                      if (vStateZero) HealthCheckerFeedback.LogTableWarning("dmsamp", vDataReader, "Field 'dmsamp.id' value is empty but should have a value", "id", "Id", vFirstRowFault);
                                                      else HealthCheckerFeedback.LogTableError("dmsamp", vDataReader, "Field 'dmsamp.id' value is empty but should have a value", "id", "Id", vFirstRowFault);
                                                      vFirstRowFault = false;
                                                  }
                                              }
                                              break;
                                          case "datecreated":
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule6))
                                              {
                                                  // A date counts as blank when it is null or equal to
                                                  // VariantBlankDate.
                                                  if (vDataReader.IsDBNull(vKvp.Key) || vDataReader.GetDateTime(vKvp.Key) == VariantBlankDate)
                                                  {
                                                      if (vStateZero) HealthCheckerFeedback.LogTableWarning("dmsamp", vDataReader, "Field 'dmsamp.datecreated' value is empty but should have a value", "id", "Id", vFirstRowFault);
                                                      else HealthCheckerFeedback.LogTableError("dmsamp", vDataReader, "Field 'dmsamp.datecreated' value is empty but should have a value", "id", "Id", vFirstRowFault);
                                                      vFirstRowFault = false;
                                                  }
                                              }
                                              break;
                                          case "datemodified":
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule6))
                                              {
                                                  if (vDataReader.IsDBNull(vKvp.Key) || vDataReader.GetDateTime(vKvp.Key) == VariantBlankDate)
                                                  {
                                                      if (vStateZero) HealthCheckerFeedback.LogTableWarning("dmsamp", vDataReader, "Field 'dmsamp.datemodified' value is empty but should have a value", "id", "Id", vFirstRowFault);
                                                      else HealthCheckerFeedback.LogTableError("dmsamp", vDataReader, "Field 'dmsamp.datemodified' value is empty but should have a value", "id", "Id", vFirstRowFault);
                                                      vFirstRowFault = false;
                                                  }
                                              }
                                              break;
                                          case "state":
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule6))
                                              {
                                                  // A state of null or 0 counts as blank.
                                                  if (vDataReader.IsDBNull(vKvp.Key) || vDataReader.GetInt16Safe(vKvp.Key) == 0)
                                                  {
                                                      if (vStateZero) HealthCheckerFeedback.LogTableWarning("dmsamp", vDataReader, "Field 'dmsamp.state' value is empty but should have a value", "id", "Id", vFirstRowFault);
                                                      else HealthCheckerFeedback.LogTableError("dmsamp", vDataReader, "Field 'dmsamp.state' value is empty but should have a value", "id", "Id", vFirstRowFault);
                                                      vFirstRowFault = false;
                                                  }
                                              }
                                              break;
                                          case "qty":
                                              // Perform rule check(s) Eg. Mix/Max Rule Checks
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                              {
                                                  // Null quantities are not range-checked, and neither
                                                  // is zero, because zero passes the test below. The
                                                  // allowed range for qty is -99999 to 999999, so
                                                  // 1000000 is reported and -99999 is accepted.
                                                  if (!vDataReader.IsDBNull(vKvp.Key))
                                                  {
                                                      decimal vMinValue = new decimal(-99999);
                                                      decimal vFieldValueDec = vDataReader.GetDecimalSafe(vKvp.Key);
                                                      if (vFieldValueDec != Decimal.Zero && vDataReader.FieldValueIsLess<decimal>(vKvp.Key, vMinValue))
                                                      {
                                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                                              , vDataReader
                                                              , string.Format("Field 'dmsamp.qty' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", vFieldValueDec)
                                                              , "id", "Id", vFirstRowFault);
                                                          vFirstRowFault = false;
                                                      }
                                                  }
                                              }
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                              {
                                                  if (!vDataReader.IsDBNull(vKvp.Key))
                                                  {
                                                      decimal vMaxValue = new decimal(999999);
                                                      decimal vFieldValueDec = vDataReader.GetDecimalSafe(vKvp.Key);
                                                      if (vFieldValueDec != Decimal.Zero && vDataReader.FieldValueIsGreater<decimal>(vKvp.Key, vMaxValue))
                                                      {
                                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                                              , vDataReader
                                                              , string.Format("Field 'dmsamp.qty' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", vFieldValueDec)
                                                              , "id", "Id", vFirstRowFault);
                                                          vFirstRowFault = false;
                                                      }
                                                  }
                                              }
                                              break;
                                          case "itemval":
                                              // Perform rule check(s) Eg. Mix/Max Rule Checks
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                              {
                                                  if (!vDataReader.IsDBNull(vKvp.Key))
                                                  {
                                                      // The allowed range for itemval is -99999999999 to
                                                      // 999999999999. The lower limit has one digit fewer
                                                      // than the upper one. Zero and null are never
                                                      // range-checked.
                                                      decimal vMinValue = new decimal(-99999999999);
                                                      decimal vFieldValueDec = vDataReader.GetDecimalSafe(vKvp.Key);
                                                      if (vFieldValueDec != Decimal.Zero && vDataReader.FieldValueIsLess<decimal>(vKvp.Key, vMinValue))
                                                      {
                                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                                              , vDataReader
                                                              , string.Format("Field 'dmsamp.itemval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", vFieldValueDec)
                                                              , "id", "Id", vFirstRowFault);
                                                          vFirstRowFault = false;
                                                      }
                                                  }
                                              }
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                              {
                                                  if (!vDataReader.IsDBNull(vKvp.Key))
                                                  {
                                                      decimal vMaxValue = new decimal(999999999999);
                                                      decimal vFieldValueDec = vDataReader.GetDecimalSafe(vKvp.Key);
                                                      if (vFieldValueDec != Decimal.Zero && vDataReader.FieldValueIsGreater<decimal>(vKvp.Key, vMaxValue))
                                                      {
                                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                                              , vDataReader
                                                              , string.Format("Field 'dmsamp.itemval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", vFieldValueDec)
                                                              , "id", "Id", vFirstRowFault);
                                                          vFirstRowFault = false;
                                                      }
                                                  }
                                              }
                                              break;
                                          case "totval":
                                              // Perform rule check(s) Eg. Mix/Max Rule Checks
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule3))
                                              {
                                                  if (!vDataReader.IsDBNull(vKvp.Key))
                                                  {
                                                      // totval uses the same limits as itemval,
                                                      // -99999999999 to 999999999999. Zero and null are
                                                      // skipped.
                                                      decimal vMinValue = new decimal(-99999999999);
                                                      decimal vFieldValueDec = vDataReader.GetDecimalSafe(vKvp.Key);
                                                      if (vFieldValueDec != Decimal.Zero && vDataReader.FieldValueIsLess<decimal>(vKvp.Key, vMinValue))
                                                      {
                                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                                              , vDataReader
                                                              , string.Format("Field 'dmsamp.totval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", vFieldValueDec)
                                                              , "id", "Id", vFirstRowFault);
                                                          vFirstRowFault = false;
                                                      }
                                                  }
                                              }
                                              if (DoCheckRule(HealthCheckerRuleTypes.Rule4))
                                              {
                                                  if (!vDataReader.IsDBNull(vKvp.Key))
                                                  {
                                                      decimal vMaxValue = new decimal(999999999999);
                                                      decimal vFieldValueDec = vDataReader.GetDecimalSafe(vKvp.Key);
                                                      if (vFieldValueDec != Decimal.Zero && vDataReader.FieldValueIsGreater<decimal>(vKvp.Key, vMaxValue))
                                                      {
                                                          HealthCheckerFeedback.LogTableError("dmsamp"
                                                              , vDataReader
                                                              , string.Format("Field 'dmsamp.totval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", vFieldValueDec)
                                                              , "id", "Id", vFirstRowFault);
                                                          vFirstRowFault = false;
                                                      }
                                                  }
                                              }
                                              break;
                                      }
                                  }
                              }
                          }
                          // The reader is closed before the duplicate query opens a second reader
                          // on the same table.
                          vDataReader.Close();
                          vDataReader = null;
                      }
                      HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmsamp,Summary,Invalid values");
                  }
  
                  // Duplicate Checking
                  if (DoCheckRule(HealthCheckerRuleTypes.Rule7))
                  {
                      HealthCheckerFeedback.LogStartTime(@"DHC.Table.dmsamp,Summary,Duplicates");
                      // Duplicate checking does not run during a pre-migration check or after a
                      // cancellation. It also needs the id field to exist.
                      if (!HealthCheckerFeedback.Result.ProcessCancelled
                          && !IsPreMigrationHealthCheck && vTableFields.Contains("id"))
                      {
                          HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                          // The query returns one row for each id value that appears more than
                          // once. For example, three records with id 5 give a single row, and so
                          // produce a single error.
                          OleDbDataReader vDataReader = Database.GetDataReader("SELECT id, count(*) FROM dmsamp GROUP BY id HAVING count(*) > 1", "dmsamp", "");
                          if (vDataReader != null)
                          {
                              Int32 RowCount = 0;
                              while (vDataReader.Read())
                              {
                                  HealthCheckerFeedback.LogTableError("dmsamp"
                                      , vDataReader
                                      , "Duplicate values '" + vDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RowCount == 0);
                                  RowCount++;
                                  if (RowCount == 100000) RowCount = 0;
                              }
                              vDataReader.Close();
                              vDataReader = null;
                          }
                      }
                      HealthCheckerFeedback.LogEndTime(@"DHC.Table.dmsamp,Summary,Duplicates");
                  }
              }
              // LogPhaseEnd runs even when the table does not exist, so every LogPhaseStart is
              // matched by an end.
              HealthCheckerFeedback.LogPhaseEnd();
          }
      }
  } 
