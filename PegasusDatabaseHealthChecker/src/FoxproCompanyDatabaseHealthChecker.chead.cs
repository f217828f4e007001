namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
  using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
  using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

  using System.ComponentModel.Composition;
  using System;
  using System.Linq;
  using System.Data.OleDb;
  using System.Collections.Generic;

  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Checks the works-order header table 'chead' in phases: unreadable values, blank fields, very
    /// old dates, out-of-range amounts and unknown codes per record, then duplicate keys, then
    /// orphaned references. Each check runs only if its rule is enabled and the fields it needs
    /// exist, so older or partial table layouts are handled without failing.
    /// </summary>
    private void ValidateTable_chead()
    {
      HealthCheckerFeedback.LogPhaseStart("Table chead", "chead", "Work Orders");
      // If the table does not exist, nothing is checked and only the start and end of the phase
      // are logged.
      if (Database.DoesTableExist("chead"))
      {
        //*** Validate the table structure
        string[] fieldNames = Database.GetAllFieldNames("chead");

        //*** Validate that blank values are not allowed. Does not apply to user created indexes
        List<string> indexNames = new List<string>();
        // These fields are read by name once per record only to find values the provider cannot
        // convert. A field that fails here is left out of the value checks for that record.
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("id"))
          indexNames.Add("id");

        //*** Validate no invalid values stored in the database
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_totval"))
          indexNames.Add("cx_totval");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_matval"))
          indexNames.Add("cx_matval");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_labval"))
          indexNames.Add("cx_labval");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_ordqty"))
          indexNames.Add("cx_ordqty");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_madeqty"))
          indexNames.Add("cx_madeqty");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_wipqty"))
          indexNames.Add("cx_wipqty");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_alloqty"))
          indexNames.Add("cx_alloqty");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_price"))
          indexNames.Add("cx_price");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_matcost"))
          indexNames.Add("cx_matcost");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_labcost"))
          indexNames.Add("cx_labcost");
        if (DoCheckRule(HealthCheckerRuleTypes.BlankValues) && fieldNames.Contains("cx_discqty"))
          indexNames.Add("cx_discqty");
        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
        // Ordinals are the field's position plus one because the query below puts the RecNo()
        // column first, which shifts every table field one place right. If that extra column is
        // removed or moved, every stored ordinal must change with it.
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datecreated"))
          dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));          
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datemodified"))
          dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));          
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("cx_cmpdate"))
          dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_cmpdate") + 1, "cx_cmpdate"));          
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("cx_orddate"))
          dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_orddate") + 1, "cx_orddate"));          
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("cx_duedate"))
          dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_duedate") + 1, "cx_duedate"));          
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("sq_crdate"))
          dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));          
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("sq_amdate"))
          dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));          

        // These fields take part in the per-record value checks below. Each uses the same plus-one
        // ordinal for the leading recno column, and a field missing from the table is left out.
        List<KeyValuePair<int, string>> fieldsToValidate = new List<KeyValuePair<int, string>>();

        if (fieldNames.Contains("id"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));          
        if (fieldNames.Contains("datecreated"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));          
        if (fieldNames.Contains("datemodified"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));          
        if (fieldNames.Contains("state"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));          
        if (fieldNames.Contains("cx_totval"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_totval") + 1, "cx_totval"));          
        if (fieldNames.Contains("cx_matval"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_matval") + 1, "cx_matval"));          
        if (fieldNames.Contains("cx_labval"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_labval") + 1, "cx_labval"));          
        if (fieldNames.Contains("cx_ordqty"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_ordqty") + 1, "cx_ordqty"));          
        if (fieldNames.Contains("cx_madeqty"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_madeqty") + 1, "cx_madeqty"));          
        if (fieldNames.Contains("cx_wostat"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_wostat") + 1, "cx_wostat"));          
        if (fieldNames.Contains("cx_wipqty"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_wipqty") + 1, "cx_wipqty"));          
        if (fieldNames.Contains("cx_alloqty"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_alloqty") + 1, "cx_alloqty"));          
        if (fieldNames.Contains("cx_price"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_price") + 1, "cx_price"));          
        if (fieldNames.Contains("cx_matcost"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_matcost") + 1, "cx_matcost"));          
        if (fieldNames.Contains("cx_labcost"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_labcost") + 1, "cx_labcost"));          
        if (fieldNames.Contains("cx_discqty"))
          fieldsToValidate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cx_discqty") + 1, "cx_discqty"));          

        //*** Validate that blank values are not allowed. Does not apply to user created indexes
        if ((indexNames.Count > 0) || (dateFields.Count > 0) || (fieldsToValidate.Count > 0))
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.chead,Summary,Invalid values");

          // The whole table is read in one pass, with RecNo() first so the logged errors can name
          // the physical record. The per-record checks below depend on that column order.
          OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM chead", "chead");
          if (reader != null)
          {
            // isFirstError is shared by every check in this pass and is never set back to true, so
            // only the first problem found in the whole table is logged as first.
            int batchCount = 0;
            bool isFirstError = true;
            int masterFileBatchCount = 0;
            string fieldValue = String.Empty;
            // Cancellation is tested before each record, so a cancel stops the scan between
            // records and still closes the reader and logs the end time.
            while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
            {
              // Built again for every record, so a read failure on one record never hides fields
              // on the next.
              List<string> fieldsRequiringByteCheck = new List<string>();
              foreach (string index in indexNames)
              {
                try
                {
                  // Reading the value as text is enough to make the provider convert it. A value
                  // too large for the field's declared size fails here rather than later.
                  fieldValue = reader[index].ToString();
                }
                catch (InvalidOperationException ex)
                {
                  // This provider message is recognised so the log can give the likely cause, an
                  // oversized value. Other InvalidOperationException messages are logged as they
                  // are.
                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("chead", reader, "Cannot read value from 'chead." + index + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cx_ref", "Works Order Reference", isFirstError);
                  else
                    HealthCheckerFeedback.LogTableError("chead", reader, "Cannot read value from 'chead." + index + "'. Reason: " + ex.Message + ".", "cx_ref", "Works Order Reference", isFirstError);

                  // Only InvalidOperationException failures are recorded here, so only these
                  // fields are skipped by the typed reads below. Fields that fail with any other
                  // exception are still checked there.
                  fieldsRequiringByteCheck.Add(index);
                  isFirstError = false;
                }
                catch (Exception ex)
                {
                  HealthCheckerFeedback.LogTableError("chead", reader, "Cannot read value from 'chead." + index + "'. Reason: " + ex.Message + ".", "cx_ref", "Works Order Reference", isFirstError);
                  isFirstError = false;
                }

                // This counts field reads, not records, so a progress message appears every 100000
                // reads. For example, with 12 fields it appears about every 8334 records.
                batchCount++;
                if (batchCount == 100000)
                {
                  masterFileBatchCount++;
                  HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", masterFileBatchCount));
                  batchCount = 0;
                }
              }

              //*** Validate the dates don't have corrupt values
              foreach (KeyValuePair<int, string> field in dateFields)
              {
                // Dates from 1899 onward pass. Dates from 1753 to 1898 are warnings, and anything
                // earlier is an error, for example 31/12/1752. GetDateTime is called twice on the
                // same column, once for the test and once for the value.
                if ((!reader.IsDBNull(field.Key)) && (reader.GetDateTime(field.Key).Year < 1899))
                {
                  DateTime dateValue = reader.GetDateTime(field.Key);
                  if (dateValue.Year < 1753)
                    HealthCheckerFeedback.LogTableError("chead", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("chead", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }                

              // A 'state' of "2" marks the record as complete, which turns the blank-value errors
              // below into warnings. If the table has no 'state' field, every record counts as
              // incomplete.
              bool isComplete = fieldNames.Contains("state") ? reader["state"].ToString() == "2" : false;

              //*** Validate that invalid values are not encountered    
              foreach (KeyValuePair<int, string> field in fieldsToValidate)
              {
                // Fields that could not be converted above are skipped, because GetDecimalSafe or
                // GetDateTime would fail on them again.
                if (!fieldsRequiringByteCheck.Contains(field.Value))
                {
                  switch (field.Value)
                  {
                    case "id":
                      //*** Confirm that the primary key is populated
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                      {
                        // A null id is always reported. A zero id is reported only outside a
                        // pre-migration check, so zero ids are accepted before migration.
                        if ((reader.IsDBNull(field.Key)) || ((reader.GetDecimalSafe(field.Key) == (decimal)0) && (!IsPreMigrationHealthCheck)))
                        {
                          if (isComplete)
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.id' value is empty but should have a value", "cx_ref", "Works Order Reference", isFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.id' value is empty but should have a value", "cx_ref", "Works Order Reference", isFirstError);

                          isFirstError = false;
                        }
                      }
                      break;
                    case "datecreated":
                      //*** Confirm that the date is not empty or does not have a dodgy value (0001)
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                      {
                        // A date equal to VariantBlankDate counts as empty, as well as a database
                        // null.
                        if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                        {
                          if (isComplete)
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.datecreated' value is empty but should have a value", "cx_ref", "Works Order Reference", isFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.datecreated' value is empty but should have a value", "cx_ref", "Works Order Reference", isFirstError);

                          isFirstError = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                      {
                        if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == VariantBlankDate))
                        {
                          if (isComplete)
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.datemodified' value is empty but should have a value", "cx_ref", "Works Order Reference", isFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.datemodified' value is empty but should have a value", "cx_ref", "Works Order Reference", isFirstError);

                          isFirstError = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                      {
                        // A state of zero counts as empty, as well as a database null.
                        if ((reader.IsDBNull(field.Key)) || (reader.GetInt16Safe(field.Key) == 0))
                        {
                          if (isComplete)
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.state' value is empty but should have a value", "cx_ref", "Works Order Reference", isFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.state' value is empty but should have a value", "cx_ref", "Works Order Reference", isFirstError);

                          isFirstError = false;
                        }
                      }
                      break;
                    case "cx_totval":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          // The lower limit for amount fields has 17 nines, while the upper limit
                          // below has 18. The two limits are not mirror images of each other.
                          decimal minValue = new decimal(-99999999999999999);
                          // Null and zero values are never range-checked. The comparison is made
                          // through FieldValueIsLess on the reader, not on the decoded value.
                          // Amount fields such as this one are logged as warnings, while quantity
                          // and cost fields are logged as errors.
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.cx_totval' value '" + value.ToString() + "' is less than the expected minimum value '" + minValue.ToString() + "' for this field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.cx_totval' value '" + value.ToString() + "' is greater than the expected maximum value '" + maxValue.ToString() + "' for this field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_matval":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.cx_matval' value '" + value.ToString() + "' is less than the expected minimum value '" + minValue.ToString() + "' for this field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.cx_matval' value '" + value.ToString() + "' is greater than the expected maximum value '" + maxValue.ToString() + "' for this field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_labval":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.cx_labval' value '" + value.ToString() + "' is less than the expected minimum value '" + minValue.ToString() + "' for this field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Field 'chead.cx_labval' value '" + value.ToString() + "' is greater than the expected maximum value '" + maxValue.ToString() + "' for this field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_ordqty":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          // Quantity, price and cost fields use a lower limit of -99999999 and an
                          // upper limit of 999999999. A breach is logged as an error, not a
                          // warning.
                          decimal minValue = new decimal(-99999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_ordqty' value '" + value.ToString() + "' is less than the allowed minimum value '" + minValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_ordqty' value '" + value.ToString() + "' is greater than the allowed maximum value '" + maxValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_madeqty":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_madeqty' value '" + value.ToString() + "' is less than the allowed minimum value '" + minValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_madeqty' value '" + value.ToString() + "' is greater than the allowed maximum value '" + maxValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_wostat":
                      //*** Validate that enumerated values conform to the expected values
                      if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedEnumeratedValue))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          string value = reader.GetStringSafe(field.Key);
                          // Only blank, A, C, O and W are accepted, compared exactly, so a
                          // lower-case code or one with a trailing space is reported. A null value
                          // is not checked.
                          if ((value != "") && (value != "A") && (value != "C") && (value != "O") && (value != "W"))
                          {
                            HealthCheckerFeedback.LogTableWarning("chead", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'chead." + field.Value + "'. Recognized codes are '[Empty], A, C, O, W'", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_wipqty":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_wipqty' value '" + value.ToString() + "' is less than the allowed minimum value '" + minValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_wipqty' value '" + value.ToString() + "' is greater than the allowed maximum value '" + maxValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_alloqty":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_alloqty' value '" + value.ToString() + "' is less than the allowed minimum value '" + minValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_alloqty' value '" + value.ToString() + "' is greater than the allowed maximum value '" + maxValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_price":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_price' value '" + value.ToString() + "' is less than the allowed minimum value '" + minValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_price' value '" + value.ToString() + "' is greater than the allowed maximum value '" + maxValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_matcost":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_matcost' value '" + value.ToString() + "' is less than the allowed minimum value '" + minValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_matcost' value '" + value.ToString() + "' is greater than the allowed maximum value '" + maxValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_labcost":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_labcost' value '" + value.ToString() + "' is less than the allowed minimum value '" + minValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_labcost' value '" + value.ToString() + "' is greater than the allowed maximum value '" + maxValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "cx_discqty":
                      //*** Validate that values not less than expected minimum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Less_Than_Minimum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal minValue = new decimal(-99999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsLess(field.Key, minValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_discqty' value '" + value.ToString() + "' is less than the allowed minimum value '" + minValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      //*** Validate that values over expected maximum value but missing the Fox cater-corner bug
                      if (DoCheckRule(HealthCheckerRuleTypes.Value_Greater_Than_Maximum_Value))
                      {
                        if (!reader.IsDBNull(field.Key))
                        {
                          decimal value = reader.GetDecimalSafe(field.Key);
                          decimal maxValue = new decimal(999999999);
                          if ((value != (decimal)0) && (reader.FieldValueIsGreater(field.Key, maxValue)))
                          {
                            HealthCheckerFeedback.LogTableError("chead", reader, "Field 'chead.cx_discqty' value '" + value.ToString() + "' is greater than the allowed maximum value '" + maxValue.ToString() + "' that should be stored in the database field", "cx_ref", "Works Order Reference", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                  }
                }
              }
            }
            // The reader is closed only after the loop ends, whether it finished or was cancelled.
            // If an exception escapes the loop, the reader is not closed here.
            reader.Close();
            reader = null;
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.chead,Summary,Invalid values");
        }

        //**** Primary Key Table Checks ***/

        //*** Confirm that the primary key is unique
        if (DoCheckRule(HealthCheckerRuleTypes.DuplicatedKeys))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.chead,Summary,Duplicates");
          // Records are grouped by 'cx_ref', and each group with more than one record is logged
          // once, not once per record.
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("cx_ref")))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

            OleDbDataReader reader = Database.GetDataReader("SELECT cx_ref, count(*) FROM chead GROUP BY cx_ref HAVING count(*) > 1", "chead");
            if (reader != null)
            {
              int batchCount = 0;
              while (reader.Read())
              {
                // Only the first duplicate is flagged as the first error. Because batchCount goes
                // back to zero every 100000 rows, every 100000th row is flagged again.
                HealthCheckerFeedback.LogTableError("chead", reader, "Duplicate values '" + reader.GetExpression("cx_ref") + "' found in 'cx_ref'. This should be unique.", "cx_ref", "Works Order Reference", (batchCount == 0));

                batchCount++;
                if (batchCount == 100000)
                  batchCount = 0;
              }
              reader.Close();
              reader = null;
            }
          }

          //*** Confirm that the primary key is unique
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

            OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM chead GROUP BY id HAVING count(*) > 1", "chead");
            if (reader != null)
            {
              int batchCount = 0;
              while (reader.Read())
              {
                HealthCheckerFeedback.LogTableError("chead", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (batchCount == 0));

                batchCount++;
                if (batchCount == 100000)
                  batchCount = 0;
              }
              reader.Close();
              reader = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.chead,Summary,Duplicates");
        }


        //**** Child Table (Orphan) Checks ***/

        if (DoCheckRule(HealthCheckerRuleTypes.OrphanRecords))
        {
          //*** Check assembly name
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("cx_assembl")))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.chead,cname,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

            // The second argument names the table being checked. If 'cn_ref' is missing, this
            // orphan check is skipped, but its start and end times are still logged.
            string[] masterFieldNames = Database.GetAllFieldNames("cname", "chead");
            if (masterFieldNames.Contains("cn_ref"))
            {
              // Only records whose 'cx_assembl' is not blank and has no match in 'cname' are
              // reported. A blank reference is allowed.
              OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM chead child LEFT OUTER JOIN cname parent on child.cx_assembl == parent.cn_ref where IsNull(parent.cn_ref) and (child.cx_assembl != \"\") ", "chead");
              if (reader != null)
              {
                int batchCount = 0;
                while (reader.Read())
                {
                  HealthCheckerFeedback.LogTableError("chead", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["cx_assembl"].ToKeyDisplayText() + "'", "cx_ref", "Works Order Reference", (batchCount == 0));

                  batchCount++;
                  if (batchCount == 100000)
                    batchCount = 0;
                }
                reader.Close();
                reader = null;
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.chead,cname,Orphans");
          }

          //*** Check part + warehouse 
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("cx_cwcode")) && (fieldNames.Contains("cx_assembl")))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.chead,cstwh,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

            string[] masterFieldNames = Database.GetAllFieldNames("cstwh", "chead");
            if ((masterFieldNames.Contains("cs_whar")) && (masterFieldNames.Contains("cs_ref")))
            {
              // The join compares warehouse and part joined into one string, so both key parts
              // must line up in length with the 'cstwh' fields. A record is checked when either
              // part is not blank.
              OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM chead child LEFT OUTER JOIN cstwh parent on child.cx_cwcode+child.cx_assembl == parent.cs_whar+parent.cs_ref where IsNull(parent.cs_whar) and (child.cx_cwcode != \"\" or child.cx_assembl != \"\") ", "chead");
              if (reader != null)
              {
                int batchCount = 0;
                while (reader.Read())
                {
                  // The foreign key is logged as warehouse|part, matching the order in the join.
                  HealthCheckerFeedback.LogTableError("chead", reader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + reader["cx_cwcode"].ToKeyDisplayText() + "|" + reader["cx_assembl"].ToKeyDisplayText() + "'", "cx_ref", "Works Order Reference", (batchCount == 0));

                  batchCount++;
                  if (batchCount == 100000)
                    batchCount = 0;
                }
                reader.Close();
                reader = null;
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.chead,cstwh,Orphans");
          }


          //*** Check warehouse
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("cx_cwcode")))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.chead,cware,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

            string[] masterFieldNames = Database.GetAllFieldNames("cware", "chead");
            if (masterFieldNames.Contains("cw_code"))
            {
              // A blank 'cx_cwcode' is allowed. Only non-blank codes with no 'cware' record are
              // reported.
              OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM chead child LEFT OUTER JOIN cware parent on child.cx_cwcode == parent.cw_code where IsNull(parent.cw_code) and (child.cx_cwcode != \"\") ", "chead");
              if (reader != null)
              {
                int batchCount = 0;
                while (reader.Read())
                {
                  HealthCheckerFeedback.LogTableError("chead", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["cx_cwcode"].ToKeyDisplayText() + "'", "cx_ref", "Works Order Reference", (batchCount == 0));

                  batchCount++;
                  if (batchCount == 100000)
                    batchCount = 0;
                }
                reader.Close();
                reader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime("DHC.Table.chead,cware,Orphans");
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.chead,Orphans");
        }
      }
      // Called on every path, so each LogPhaseStart has a matching end, even when the table is
      // missing or the run is cancelled.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
