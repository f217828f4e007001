namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.Data;
  using System.Data.SqlClient;
  using System.Data.SqlTypes;
  using System.Linq;
  using ExtensionMethods;
  using Feedback;
  using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

  /// <summary>
  /// A Mef exported health checker
  /// </summary>
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Checks every row of lihead for unreadable values, very old dates, blank key fields and
    /// out-of-range numbers, and then checks for duplicate ids. If the table does not exist, only
    /// the phase start and end are logged.
    /// </summary>
    private void ValidateTable_lihead()
    {
      /******************************************************************
       * CAUTION:
       * ========
       * DO NOT MODIFY THIS METHOD IN ANY WAY! ANY MODIFICATIONS WILL BE
       * LOST WHEN THIS METHOD IS NEXT GENERATED.
       *
       * File auto generated on 10-Feb-2025 17:20:05
       */
      HealthCheckerFeedback.LogPhaseStart("Table lihead", "lihead", "Headers");

      if (Database.DoesTableExist("lihead"))
      {
        /******************************************************************
         * Doing checks on table 'lihead'
         */
        string[] fieldList = this.Database.GetAllFieldNames("lihead");

        List<string> nullFields = new List<string>();
        // Each column goes into the null-read list only when the NotEmpty rule is on and the
        // column exists. Missing columns are skipped without any message.
        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("id"))
            nullFields.Add("id");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_sdis1"))
            nullFields.Add("lh_sdis1");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_sdis2"))
            nullFields.Add("lh_sdis2");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_odisc"))
            nullFields.Add("lh_odisc");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_exvat"))
            nullFields.Add("lh_exvat");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_vat"))
            nullFields.Add("lh_vat");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_sdays1"))
            nullFields.Add("lh_sdays1");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_sdays2"))
            nullFields.Add("lh_sdays2");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_samnt1"))
            nullFields.Add("lh_samnt1");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_samnt2"))
            nullFields.Add("lh_samnt2");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_overval"))
            nullFields.Add("lh_overval");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_priorty"))
            nullFields.Add("lh_priorty");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_dcontr"))
            nullFields.Add("lh_dcontr");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_fcdec"))
            nullFields.Add("lh_fcdec");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_fcrate"))
            nullFields.Add("lh_fcrate");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_editx"))
            nullFields.Add("lh_editx");
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
        {
          if (fieldList.Contains("lh_edivn"))
            nullFields.Add("lh_edivn");
        }


        // Each entry pairs a column ordinal with its name. The ordinal is the field's position in
        // GetAllFieldNames, so that list must be in the same column order that SELECT * returns,
        // or the checks will read the wrong column.
        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

        // Date checks apply only to nullable columns that exist while the Date rule is on. Null
        // dates are skipped in the scan.
        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("datecreated"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("datemodified"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_date"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_date"), "lh_date"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_prodate"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_prodate"), "lh_prodate"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_quodate"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_quodate"), "lh_quodate"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_credate"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_credate"), "lh_credate"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_invdate"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_invdate"), "lh_invdate"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_deldate"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_deldate"), "lh_deldate"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_orddate"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_orddate"), "lh_orddate"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_due"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_due"), "lh_due"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_scontr"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_scontr"), "lh_scontr"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_econtr"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_econtr"), "lh_econtr"));
        }

        if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
        {
          if (fieldList.Contains("lh_edidate"))
            dateFields.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_edidate"), "lh_edidate"));
        }


        // Every existing column in this list reaches the switch below. A column with no matching
        // case is read but never checked.
        List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
        if (fieldList.Contains("id"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id"), "id"));
        if (fieldList.Contains("datecreated"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
        if (fieldList.Contains("datemodified"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
        if (fieldList.Contains("state"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state"), "state"));
        if (fieldList.Contains("lh_sdis1"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_sdis1"), "lh_sdis1"));
        if (fieldList.Contains("lh_sdis2"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_sdis2"), "lh_sdis2"));
        if (fieldList.Contains("lh_odisc"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_odisc"), "lh_odisc"));
        if (fieldList.Contains("lh_exvat"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_exvat"), "lh_exvat"));
        if (fieldList.Contains("lh_vat"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_vat"), "lh_vat"));
        if (fieldList.Contains("lh_sdays1"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_sdays1"), "lh_sdays1"));
        if (fieldList.Contains("lh_sdays2"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_sdays2"), "lh_sdays2"));
        if (fieldList.Contains("lh_samnt1"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_samnt1"), "lh_samnt1"));
        if (fieldList.Contains("lh_samnt2"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_samnt2"), "lh_samnt2"));
        if (fieldList.Contains("lh_overval"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_overval"), "lh_overval"));
        if (fieldList.Contains("lh_priorty"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_priorty"), "lh_priorty"));
        if (fieldList.Contains("lh_dcontr"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_dcontr"), "lh_dcontr"));
        if (fieldList.Contains("lh_fcdec"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_fcdec"), "lh_fcdec"));
        if (fieldList.Contains("lh_fcrate"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_fcrate"), "lh_fcrate"));
        if (fieldList.Contains("lh_editx"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_editx"), "lh_editx"));
        if (fieldList.Contains("lh_edivn"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("lh_edivn"), "lh_edivn"));

        // fieldsToCheck has an entry for every listed column that exists, so this scan is skipped
        // only when none of those columns exist.
        if (nullFields.Count > 0 || dateFields.Count > 0 || fieldsToCheck.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.lihead,Summary,Invalid values");

          // iterate thru all records for this table
          SqlDataReader phaseDataReader = Database.GetDataReader("SELECT * FROM [lihead]", "lihead");

          // A null reader skips the scan, but the end time is still logged.
          if (phaseDataReader != null)
          {
            int counter = 0;
            bool isFirstErrorInRow = true;
            int batchCount = 0;
            string value = string.Empty; // temporary holding var

            // Cancellation is checked before each row is read, so a cancelled run stops at a row
            // boundary and still closes the reader.
            while ((!HealthCheckerFeedback.Result.ProcessCancelled) && phaseDataReader.Read())
            {
              // This list is rebuilt for each row, so a read failure excludes that field only for
              // the current row.
              List<string> invalidFields = new List<string>(); // this list will hold any fields which cannot be read

              // Check for null fields first
              foreach (string fieldName in nullFields)
              {
                try
                {
                  // Calling ToString on a DBNull value returns an empty string and does not throw.
                  // So this loop never reports a value for being null; it only catches values that
                  // cannot be read at all.
                  value = phaseDataReader[fieldName].ToString(); // this will automatically return DBNull for null fields
                }
                catch (InvalidOperationException exec)
                {
                  if (exec.Message.StartsWith("The provider could not determine the Decimal value"))
                  {
                    HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Cannot read value from 'lihead." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstErrorInRow);
                  }
                  else
                  {
                    HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Cannot read value from 'lihead." + fieldName + "'. Reason: " + exec.Message + ".", "id", "Id", isFirstErrorInRow);
                  }
                  // Only an InvalidOperationException marks the field as unreadable. After any
                  // other exception the field is still passed to the checks below, which read it
                  // again.
                  invalidFields.Add(fieldName); // inavlid field read
                  isFirstErrorInRow = false;
                  // cannot read this field, do not check for further errors on this field
                }
                catch (Exception e)
                {
                  HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Cannot read value from 'lihead." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", isFirstErrorInRow);
                  isFirstErrorInRow = false;
                }

                // This counts field reads across all rows, not rows. With 17 null-check fields, a
                // batch message appears about every 5,900 rows.
                counter++;

                if (counter == 100000)
                {
                  // batchCount only numbers the progress messages; it does not limit or split the
                  // reads.
                  batchCount++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                  counter = 0;
                }
              }

              // Check Date Fields
              foreach (KeyValuePair<int, string> column in dateFields)
              {
                if (!phaseDataReader.IsDBNull(column.Key))
                {
                  // The value is read twice, once for the test and once into fieldDate. Both reads
                  // give the same value.
                  if (phaseDataReader.GetDateTime(column.Key).Year < 1899)
                  {
                    DateTime fieldDate = phaseDataReader.GetDateTime(column.Key);
                    // 1753 is the earliest year a SQL Server datetime column can hold, so a year
                    // below it is logged as an error. Years from 1753 to 1898 are only a warning.
                    // For example, 1899 passes, 1898 is a warning and 1752 is an error.
                    if (fieldDate.Year < 1753)
                    {
                      // This call always passes true as the first-error flag and leaves
                      // isFirstErrorInRow unchanged. A date problem therefore does not stop the
                      // next error being marked as first.
                      HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    }
                    else
                    {
                      HealthCheckerFeedback.LogTableWarning("lihead", phaseDataReader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                    }
                  }
                }
              }

              // We'll check the state so that if we find an error on an archived transaction we'll log a warning instead of an error
              bool isArchivedTransaction = false;
              // "2" marks an archived transaction. It only turns the blank-value errors below into
              // warnings; range problems are logged the same way whatever the state.
              if (fieldList.Contains("state") && phaseDataReader["state"].ToString() == "2")
              {
                isArchivedTransaction = true;
              }

              // then test all of the remaining fields
              foreach (KeyValuePair<int, string> column in fieldsToCheck)
              {
                // check whether we have valid data to work with for this field
                if (!invalidFields.Contains(column.Value))
                {
                  switch (column.Value)
                  {
                    case "id":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.NotBlank))
                      {
                        // && binds tighter than ||, so a null id is always reported. A zero id is
                        // reported only when this is not a pre-migration check.
                        if (phaseDataReader.IsDBNull(column.Key) || phaseDataReader.GetInt32Safe(column.Key) == 0 && !IsPreMigrationHealthCheck)
                        {
                          if (isArchivedTransaction)
                          {
                            HealthCheckerFeedback.LogTableWarning("lihead", phaseDataReader, "Field 'lihead.id' value is empty but should have a value", "id", "Id", isFirstErrorInRow);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Field 'lihead.id' value is empty but should have a value", "id", "Id", isFirstErrorInRow);
                          }

                          isFirstErrorInRow = false;
                        }
                      }

                      break;

                    case "datecreated":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.NotBlank))
                      {
                        // exclude the variant date null fields. For values of null, call ToString, it will give the null equivalent string value '01/01/1753 00:00:00'
                        if (phaseDataReader.IsDBNull(column.Key) || phaseDataReader.GetDateTime(column.Key) == this.VariantBlankDate)
                        {
                          if (isArchivedTransaction)
                          {
                            HealthCheckerFeedback.LogTableWarning("lihead", phaseDataReader, "Field 'lihead.datecreated' value is empty but should have a value", "id", "Id", isFirstErrorInRow);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Field 'lihead.datecreated' value is empty but should have a value", "id", "Id", isFirstErrorInRow);
                          }

                          isFirstErrorInRow = false;
                        }
                      }

                      break;

                    case "datemodified":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.NotBlank))
                      {
                        // exclude the variant date null fields. For values of null, call ToString, it will give the null equivalent string value '01/01/1753 00:00:00'
                        if (phaseDataReader.IsDBNull(column.Key) || phaseDataReader.GetDateTime(column.Key) == this.VariantBlankDate)
                        {
                          if (isArchivedTransaction)
                          {
                            HealthCheckerFeedback.LogTableWarning("lihead", phaseDataReader, "Field 'lihead.datemodified' value is empty but should have a value", "id", "Id", isFirstErrorInRow);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Field 'lihead.datemodified' value is empty but should have a value", "id", "Id", isFirstErrorInRow);
                          }

                          isFirstErrorInRow = false;
                        }
                      }

                      break;

                    case "state":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.NotBlank))
                      {
                        // A state of zero counts as empty in the same way as null. The field is
                        // read as a 16-bit value here, while the archive test above compares its
                        // text.
                        if (phaseDataReader.IsDBNull(column.Key) || phaseDataReader.GetInt16Safe(column.Key) == 0)
                        {
                          if (isArchivedTransaction)
                          {
                            HealthCheckerFeedback.LogTableWarning("lihead", phaseDataReader, "Field 'lihead.state' value is empty but should have a value", "id", "Id", isFirstErrorInRow);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Field 'lihead.state' value is empty but should have a value", "id", "Id", isFirstErrorInRow);
                          }

                          isFirstErrorInRow = false;
                        }
                      }

                      break;

                    case "lh_sdis1":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -9999;
                          // A zero value is never range-checked. This matters only when zero lies
                          // outside the range. For example, lh_priorty has a minimum of 0, so a 0
                          // there passes both tests.
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            // Fields with "expected" limits (lh_sdis1, lh_sdis2, lh_odisc,
                            // lh_exvat, lh_vat, lh_samnt1, lh_samnt2, lh_overval, lh_fcrate) log
                            // warnings. Fields with "allowed" limits log errors.
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_sdis1' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 99999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_sdis1' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_sdis2":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -9999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_sdis2' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 99999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_sdis2' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_odisc":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -9999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_odisc' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 99999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_odisc' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_exvat":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_exvat' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          // The maximum has one more digit than the minimum. For example,
                          // -999999999 passes the minimum, -1000000000 fails it, and 9999999999
                          // passes the maximum.
                          decimal rangeValue = 9999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_exvat' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_vat":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_vat' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 9999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_vat' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_sdays1":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -9;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            // The "allowed" limits (lh_sdays1, lh_sdays2, lh_priorty, lh_dcontr,
                            // lh_fcdec, lh_editx, lh_edivn) log errors, which marks these as
                            // harder limits than the warning-only fields.
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_sdays1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 99;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_sdays1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_sdays2":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -9;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_sdays2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 99;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_sdays2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_samnt1":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_samnt1' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 9999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_samnt1' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_samnt2":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_samnt2' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 9999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_samnt2' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_overval":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_overval' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 9999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_overval' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_priorty":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 0;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_priorty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 9;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_priorty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_dcontr":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -99;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_dcontr' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_dcontr' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_fcdec":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 0;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 9;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_fcrate":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          // lh_fcrate has the widest limits in this table, from -9999999999 to
                          // 99999999999.
                          decimal rangeValue = -9999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_fcrate' value '{0}' is less than the expected minimum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 99999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableWarning(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_fcrate' value '{0}' is greater than the expected maximum value '{1}' for this field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_editx":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_editx' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 9999999999;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_editx' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;

                    case "lh_edivn":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = -9;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsLess(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_edivn' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      if (this.DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                      {
                        if (!phaseDataReader.IsDBNull(column.Key))
                        {
                          decimal dataValue = phaseDataReader.GetDecimalSafe(column.Key);
                          decimal rangeValue = 99;
                          if (dataValue != 0 && phaseDataReader.FieldValueIsGreater(column.Key, rangeValue))
                          {
                            HealthCheckerFeedback.LogTableError(
                              "lihead",
                              phaseDataReader,
                              string.Format("Field 'lihead.lh_edivn' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", dataValue, rangeValue),
                              "id",
                              "Id",
                              isFirstErrorInRow);
                            isFirstErrorInRow = false;
                          }
                        }
                      }

                      break;
                  }
                }
              }
            }

            // close the field datareader
            phaseDataReader.Close();
            // Setting the reader to null after Close prevents it from being used again later in
            // the method.
            phaseDataReader = null;
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.lihead,Summary,Invalid values");
        }

        // The duplicate check runs whether or not the invalid-value scan ran or found anything.
        if (this.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
        {
          /****************************
           * Check for Duplicates Start
           */
          HealthCheckerFeedback.LogStartTime("DHC.Table.lihead,Summary,Duplicates");

          // The duplicate check is skipped for a cancelled run, for a pre-migration check, and
          // when there is no id column. The start and end times are still logged in each case.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fieldList.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Only ids that occur more than once are returned, so each duplicated id value is
            // reported once, not once per copy.
            SqlDataReader phaseDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [lihead] GROUP BY [id] HAVING count(*) > 1", "lihead");

            if (phaseDataReader != null)
            {
              int counter = 0;

              while (phaseDataReader.Read())
              {
                // Only the first duplicate is logged with the first-error flag set.
                HealthCheckerFeedback.LogTableError("lihead", phaseDataReader, "Duplicate values '" + phaseDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
                counter++;

                // Resetting the counter marks the next duplicate as first again, so the
                // first-error flag recurs every 100000 duplicates.
                if (counter == 100000)
                {
                  counter = 0;
                }
              }

              // close the duplicates datareader
              phaseDataReader.Close();
              phaseDataReader = null;
            }
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.lihead,Summary,Duplicates");

          /****************************
           * Check for Duplicates End
           */
        }
      }

      // The phase end is logged even when the table is absent, so every LogPhaseStart above has a
      // matching end.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
