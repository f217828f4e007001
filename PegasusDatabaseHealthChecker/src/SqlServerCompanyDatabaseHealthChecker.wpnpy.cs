/*
 * Checks the wpnpy table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback. Each check is switched on by DoCheckRule, and the checks run in a fixed
 * order. First, one pass over every row checks for numeric values that cannot be read, very old
 * dates, and required columns that are empty. Next come grouped queries for duplicate
 * wpn_code/wpn_paycde pairs and duplicate ids. Last, a left join against wpnsc finds rows whose
 * wpn_code has no parent. Every block checks that its columns exist before using them, and the
 * whole method is wrapped in a LogPhaseStart/LogPhaseEnd pair.
 */
#region Directives

using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_wpnpy()
        {
              HealthCheckerFeedback.LogPhaseStart("Table wpnpy", "wpnpy", "Pay. Pen. Sch. Paymt");

              // If the table is missing, nothing is checked; only the phase start and the
              // LogPhaseEnd at the bottom are logged.
              if (Database.DoesTableExist("wpnpy"))
              {
                  // Every column access below is guarded by a Contains test on this list, so a
                  // column missing from this database is skipped rather than failing. The ordinals
                  // used for rule2Fields and rule3Fields come from each name's position in this
                  // list, so its order must match the column order returned by SELECT *.
                  var wpnpyFields = Database.GetAllFieldNames("wpnpy");
        
                  // Columns read by name only to see whether the value can be materialised, for
                  // example a numeric value too large to read. The list is filled only when the
                  // InvalidNumericValue rule is on.
                  var rule1Fields = new List<string>();
                  if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                  {
                      if (wpnpyFields.Contains("id")) { rule1Fields.Add("id"); }
                  }
        
                  // Date columns with their ordinals, checked for years before 1899; the list is
                  // filled only when the InvalidDate rule is on.
                  var rule2Fields = new List<KeyValuePair<int, string>>();
                  if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate))
                  {
                      if (wpnpyFields.Contains("datecreated")) { rule2Fields.Add(new KeyValuePair<int, string>(wpnpyFields.GetArrayIndex("datecreated"), "datecreated")); }
                      if (wpnpyFields.Contains("datemodified")) { rule2Fields.Add(new KeyValuePair<int, string>(wpnpyFields.GetArrayIndex("datemodified"), "datemodified")); }
                  }
        
                  // This list is built without any rule check. Each switch case below tests
                  // NotNullValue for every row instead.
                  var rule3Fields = new List<KeyValuePair<int, string>>();
                  if (wpnpyFields.Contains("id")) { rule3Fields.Add(new KeyValuePair<int, string>(wpnpyFields.GetArrayIndex("id"), "id")); }
                  if (wpnpyFields.Contains("datecreated")) { rule3Fields.Add(new KeyValuePair<int, string>(wpnpyFields.GetArrayIndex("datecreated"), "datecreated")); }
                  if (wpnpyFields.Contains("datemodified")) { rule3Fields.Add(new KeyValuePair<int, string>(wpnpyFields.GetArrayIndex("datemodified"), "datemodified")); }
                  if (wpnpyFields.Contains("state")) { rule3Fields.Add(new KeyValuePair<int, string>(wpnpyFields.GetArrayIndex("state"), "state")); }
        
                  // Because rule3Fields fills whenever any of id, datecreated, datemodified or
                  // state exists, the full-table scan runs for almost any wpnpy layout, even when
                  // every rule is off.
                  if (rule1Fields.Count > 0 || rule2Fields.Count > 0 || rule3Fields.Count > 0)
                  {
                      HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                      HealthCheckerFeedback.LogStartTime("DHC.Table.wpnpy,Summary,Invalid values");

                      // A single forward-only pass reads all rows; if GetDataReader returns null,
                      // the scan is skipped but its end time is still logged.
                      SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wpnpy]", "wpnpy");
                      if (reader != null)
                      {
                          var totalRecords = 0;
                          // Starts true and, once set false by any finding, stays false for the
                          // rest of the scan; it is passed as the last argument of every error or
                          // warning logged in this loop.
                          var allRequiredFields = true;
        
                          var batch = 0;
                          var fieldValue = string.Empty;

                          // Cancellation is checked before each row, so a cancelled run stops
                          // mid-table and falls through to close the reader.
                          while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                          {
                              // Collects columns whose read failed on this row so the empty-value
                              // checks below skip them.
                              var invalidFields = new List<string>();
        
                              foreach (var field in rule1Fields)
                              {
                                  try
                                  {
                                      // The read itself is the check: ToString forces the provider
                                      // to convert the stored value, which is where an overflowing
                                      // value throws.
                                      fieldValue = reader[field].ToString();
                                  }
                                  catch (InvalidOperationException excpt)
                                  {
                                      // You can't get the value of numeric overflow fields unless they're of type string.
                                      if (excpt.Message.StartsWith("The provider could not determine the Decimal value"))
                                      {
                                          HealthCheckerFeedback.LogTableError("wpnpy", reader, "Cannot read value from 'wpnpy." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
                                      }
                                      else
                                      {
                                          HealthCheckerFeedback.LogTableError("wpnpy", reader, "Cannot read value from 'wpnpy." + field + "'. Reason: " + excpt.Message + ".", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
                                      }
                                      // Marking the field here stops rule3 from testing a value
                                      // that cannot be read, which would throw again at
                                      // GetInt32Safe.
                                      invalidFields.Add(field);
                                      allRequiredFields = false;
                                  }
                                  catch (Exception excpt)
                                  {
                                      // Unlike the InvalidOperationException branch, this one does
                                      // not add the field to invalidFields, so rule3 still
                                      // examines it.
                                      HealthCheckerFeedback.LogTableError("wpnpy", reader, "Cannot read value from 'wpnpy." + field + "'. Reason: " + excpt.Message + ".", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
                                      allRequiredFields = false;
                                  }
        
                                  // The counter goes up once for each rule1 field read, not once
                                  // per row. With only id in rule1Fields, the 100000th read sets
                                  // batch to 1 and logs "batch 1", then the count restarts at
                                  // zero.
                                  totalRecords++;
        
                                  if (totalRecords == 100000)
                                  {
                                      batch += 1;                                      
                                      HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));

                                      totalRecords = 0;
                                  }
                              }
        
                              foreach (var field in rule2Fields)
                              {
                                  // Only years before 1899 are examined, so a date in 1899 itself
                                  // passes. 1700-05-01 is logged as an error because it is before
                                  // 1753, while 1850-05-01 is only a warning.
                                  if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                  {
                                      var date = reader.GetDateTime(field.Key);
                                      // 1753 is the earliest year SQL Server's datetime type can
                                      // store, hence an error rather than a warning below it.
                                      if (date.Year < 1753)
                                      {
                                          HealthCheckerFeedback.LogTableError("wpnpy", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                      }
                                      else // December 1899 is the default Basic/Macro date, hence the different invalid error message.
                                      {
                                          HealthCheckerFeedback.LogTableWarning("wpnpy", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                      }
                                  }
                              }
        
                              // When the row's state column reads as "2", every empty-value
                              // finding for that row is logged as a warning instead of an error. A
                              // missing state column means this is always false.
                              bool autoSubmit = wpnpyFields.Contains("state") && reader["state"].ToString() == "2";
        
                              foreach (var field in rule3Fields)
                              {
                                  // Only id can appear in invalidFields, since rule1Fields holds
                                  // nothing else.
                                  if (invalidFields.Contains(field.Value)) { continue; }
        
                                  switch (field.Value)
                                  {
                                        case "id":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.NotNullValue))
                                            {
                                                  break;
                                            }

                                            // A NULL id is always reported; a zero id is reported
                                            // only outside a pre-migration check.
                                            if (reader.IsDBNull(field.Key) || (reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (autoSubmit)
                                                    HealthCheckerFeedback.LogTableWarning("wpnpy", reader, "Field 'wpnpy.id' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wpnpy", reader, "Field 'wpnpy.id' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);

                                                allRequiredFields = false;
                                            }
                                            break;
                                        
                                        case "datecreated":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.NotNullValue))
                                            {
                                                break;
                                            }

                                            // A datetime equal to VariantBlankDate counts as
                                            // empty, the same as NULL.
                                            if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (autoSubmit)
                                                    HealthCheckerFeedback.LogTableWarning("wpnpy", reader, "Field 'wpnpy.datecreated' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wpnpy", reader, "Field 'wpnpy.datecreated' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);

                                                allRequiredFields = false;
                                            }
                                            break;
        
                                        case "datemodified":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.NotNullValue))
                                            {
                                                break;
                                            }

                                            if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (autoSubmit)
                                                    HealthCheckerFeedback.LogTableWarning("wpnpy", reader, "Field 'wpnpy.datemodified' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wpnpy", reader, "Field 'wpnpy.datemodified' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
        
                                                allRequiredFields = false;
                                            }
                                            break;
        
                                        case "state":
                                            if (!DoCheckRule(HealthCheckerRuleTypes.NotNullValue))
                                            {
                                                break;
                                            }

                                            // A state of zero is treated as empty, the same as
                                            // NULL.
                                            if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (autoSubmit)
                                                    HealthCheckerFeedback.LogTableWarning("wpnpy", reader, "Field 'wpnpy.state' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wpnpy", reader, "Field 'wpnpy.state' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", allRequiredFields);
        
                                                allRequiredFields = false;
                                            }
                                            break;
                                  }
                              }
                          }

                          // Closing here releases the connection's open reader before the
                          // duplicate and orphan queries open their own.
                          reader.Close();
                          reader = null;
                      }

                      HealthCheckerFeedback.LogEndTime("DHC.Table.wpnpy,Summary,Invalid values");
                  }
        
                  // Both duplicate queries sit under one timer; each is skipped if the run was
                  // cancelled or its columns are missing.
                  if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecords))
                  {
                      HealthCheckerFeedback.LogStartTime("DHC.Table.wpnpy,Summary,Duplicates");
                      // Duplicate records.
                      if (!HealthCheckerFeedback.Result.ProcessCancelled && wpnpyFields.Contains("wpn_code")
                                                                  && wpnpyFields.Contains("wpn_paycde"))
                      {
                          HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                          // Each returned row is one wpn_code/wpn_paycde pair that occurs more
                          // than once, so a pair stored three times yields one error, not three.
                          SqlDataReader reader = Database.GetDataReader("SELECT [wpn_code],[wpn_paycde], count(*) FROM [wpnpy] GROUP BY [wpn_code],[wpn_paycde] HAVING count(*) > 1", "wpnpy");
                          if (reader != null)
                          {
                              var totalRecords = 0;
                              while (reader.Read())
                              {
                                  // The last argument is true only for the first duplicate and
                                  // again after each wrap of the counter at 100000.
                                  HealthCheckerFeedback.LogTableError("wpnpy", reader, "Duplicate values '" + reader.GetExpression("wpn_code|wpn_paycde") + "' found in 'wpn_code|wpn_paycde'. This should be unique.", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", totalRecords == 0);
                                  totalRecords++;
                                  // Wrapping to zero makes the next error receive true again, once
                                  // every 100000 rows.
                                  if (totalRecords == 100000) totalRecords = 0;
                              }
        
                              reader.Close();
                              reader = null;
                          }
                      }
        
                      // Duplicate ids are not checked in a pre-migration check.
                      if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck
                                                                  && wpnpyFields.Contains("id"))
                      {
                          HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                          // Each returned row is one id value shared by two or more rows.
                          SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wpnpy] GROUP BY [id] HAVING count(*) > 1", "wpnpy");
                          if (reader != null)
                          {
                              var totalRecords = 0;
                              while (reader.Read())
                              {
                                  HealthCheckerFeedback.LogTableError("wpnpy", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", totalRecords == 0);
                                  totalRecords++;
                                  if (totalRecords == 100000) totalRecords = 0;
                              }
        
                              reader.Close();
                              reader = null;
                          }
                      }

                      HealthCheckerFeedback.LogEndTime("DHC.Table.wpnpy,Summary,Duplicates");
                  }

                  // Orphans are only checked against wpnsc, matching wpnpy.wpn_code to
                  // wpnsc.wps_code.
                  if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                  {
                      // *******************************************************************************************************************
                      // Orphans for table 'wpnpy' with table 'wpnsc'.
                      if (!HealthCheckerFeedback.Result.ProcessCancelled && wpnpyFields.Contains("wpn_code"))
                      {
                          HealthCheckerFeedback.LogStartTime("DHC.Table.wpnpy,wpnsc,Orphans");
                          HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                          // The parent's column list is read separately, because the join below
                          // needs wps_code to exist in wpnsc.
                          var wpnscFields = Database.GetAllFieldNames("wpnsc", "wpnpy");
                          // If wpnsc lacks wps_code, no query runs, but the start and end times
                          // for this check are still logged.
                          if (wpnscFields.Contains("wps_code"))
                          {
                              // The left join leaves parent.wps_code NULL when no wpnsc row
                              // matches. Blank codes are excluded, and so are NULL codes, since
                              // NULL <> '' is not true in SQL. For example, a child with wpn_code
                              // 'ABC' and no wpnsc row 'ABC' is returned.
                              SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [wpnpy] child LEFT OUTER JOIN [wpnsc] parent on child.[wpn_code] = parent.[wps_code] where parent.[wps_code] is null and (child.[wpn_code] <> '') ", "wpnpy");
                              if (reader != null)
                              {
                                  var totalRecords = 0;
                                  while (reader.Read())
                                  {
                                      // The error shows the unmatched foreign key via
                                      // ToKeyDisplayText, and the row is identified by its
                                      // wpn_code/wpn_paycde key.
                                      HealthCheckerFeedback.LogTableError("wpnpy", reader, "Referential integrity issue. No matching record can be found in 'wpnsc' for foreign key '" + reader["wpn_code"].ToKeyDisplayText() + "'", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", totalRecords == 0);
                                      totalRecords++;
                                      // The same 100000 wrap as in the duplicate loops: the last
                                      // argument is true for the first orphan and after each wrap.
                                      if (totalRecords == 100000) totalRecords = 0;
                                  }
        
                                  reader.Close();
                                  reader = null;
                              }
                          }

                          HealthCheckerFeedback.LogEndTime("DHC.Table.wpnpy,wpnsc,Orphans");
                      }

                      // This end time is logged whenever the orphan rule is on, even if the wpnsc
                      // check was skipped for cancellation or a missing wpn_code.
                      HealthCheckerFeedback.LogEndTime("DHC.Table.wpnpy,Orphans");
                  }
              }

              // Runs on every path, including a missing table, closing the phase opened by
              // LogPhaseStart.
              HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
