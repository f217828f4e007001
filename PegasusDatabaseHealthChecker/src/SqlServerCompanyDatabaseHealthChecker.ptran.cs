/*
 * Health-checks the ptran table of a SQL Server company database and reports problems as table
 * errors or warnings through HealthCheckerFeedback. ValidateTable_ptran first reads the table's
 * column names and builds three lists of columns to examine; an entry is added only when its
 * column exists, and for two of the lists only when the matching rule type is enabled. A single
 * SELECT * pass then tests each row for unreadable numeric values, very old dates, empty mandatory
 * fields, unrecognized codes and out-of-range numbers. After that pass it runs a grouped query for
 * duplicate id values and three left-join queries for ptran rows whose keys have no parent row.
 * Each phase is bracketed by start and end calls on the shared feedback object, and the
 * cancellation flag on HealthCheckerFeedback.Result stops the row loop and keeps later lookups
 * from starting.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    #region Validate Data
    #region Validate Table ptran

    /// <summary>
    /// Runs the ptran checks in a fixed order: invalid values, then duplicates, then orphans. A
    /// missing table produces only the LogPhaseStart and LogPhaseEnd pair with nothing logged
    /// between them. The phases do not use each other's findings; the only link between them is the
    /// cancellation flag, which stops the row loop and prevents later queries from being run once
    /// it is set.
    /// </summary>
    private void ValidateTable_ptran()
    {
      // Opens the phase for this table. The LogPhaseEnd at the bottom of the method closes it on
      // every path, including a missing table, so the two calls must stay paired if the early
      // structure changes.
      HealthCheckerFeedback.LogPhaseStart("Table ptran", "ptran", "Transactions");

      // Every check sits inside this test, so a database without ptran is not queried at all
      // beyond this existence check.
      if (Database.DoesTableExist("ptran"))
      {
        // These names drive every later decision. A check is added only for a column this array
        // contains. For the date and validation lists, the position of a name in this array is
        // used directly as the reader ordinal, so the array must list columns in the same order
        // that SELECT * returns them.
        string[] arrFields = Database.GetAllFieldNames("ptran");

        // Columns whose raw value is read for each row to catch read failures before any typed
        // access. An entry is added only when the column exists and the Exceptions rule is on.
        // With every column present and the rule on, the list holds 22 names; with the rule off it
        // stays empty and the whole exception probe is skipped.
        List<string> decimalFields = new List<string>();

        // id is probed here alongside the numeric columns. If its read throws
        // InvalidOperationException, the failure is reported and id is then left out of the id
        // mandatory check for that same row.
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("id")) decimalFields.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_trvalue")) decimalFields.Add("pt_trvalue");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_vatval")) decimalFields.Add("pt_vatval");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_trbal")) decimalFields.Add("pt_trbal");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_payflag")) decimalFields.Add("pt_payflag");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_set1day")) decimalFields.Add("pt_set1day");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_set1")) decimalFields.Add("pt_set1");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_set2day")) decimalFields.Add("pt_set2day");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_set2")) decimalFields.Add("pt_set2");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_fcrate")) decimalFields.Add("pt_fcrate");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_fcdec")) decimalFields.Add("pt_fcdec");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_fcval")) decimalFields.Add("pt_fcval");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_fcbal")) decimalFields.Add("pt_fcbal");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_adval")) decimalFields.Add("pt_adval");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_fadval")) decimalFields.Add("pt_fadval");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_euro")) decimalFields.Add("pt_euro");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_payadvl")) decimalFields.Add("pt_payadvl");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_adjsv")) decimalFields.Add("pt_adjsv");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_vatset1")) decimalFields.Add("pt_vatset1");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_vatset2")) decimalFields.Add("pt_vatset2");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_pyroute")) decimalFields.Add("pt_pyroute");
        if (DoCheckRule(HealthCheckerRuleTypes.Exceptions) && arrFields.Contains("pt_fcvat")) decimalFields.Add("pt_fcvat");

        // Date columns scanned for very old values, stored as pairs of ordinal and name so that
        // each row reads them by position and reports them by name. Added only when the
        // InvalidValues rule is on. With every column present the list holds 10 entries, seven of
        // which (pt_crdate, pt_payday, pt_dueday, pt_pedate, pt_rdate, pt_nlpdate, pt_lastpay) are
        // not in the validation list below and get no other check.
        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

        // GetArrayIndex turns the column name into its position in arrFields. The loop later
        // passes that position to IsDBNull and GetDateTime, so it must match the reader's column
        // ordinal.
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified"), "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("pt_trdate")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_trdate"), "pt_trdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("pt_crdate")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_crdate"), "pt_crdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("pt_payday")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_payday"), "pt_payday"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("pt_dueday")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_dueday"), "pt_dueday"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("pt_pedate")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_pedate"), "pt_pedate"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("pt_rdate")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_rdate"), "pt_rdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("pt_nlpdate")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_nlpdate"), "pt_nlpdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && arrFields.Contains("pt_lastpay")) dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_lastpay"), "pt_lastpay"));

        // Columns handed to the per-row switch below, at most 32 of them. Unlike the two lists
        // above, these entries are not gated by any rule type. Each switch case tests its own rule
        // types, so a column listed here may get no check at all when those rules are off.
        List<KeyValuePair<int, string>> validateFields = new List<KeyValuePair<int, string>>();

        // A name added to this list without a matching case in the switch would match no case and
        // be ignored. A new column therefore needs both an Add here and a case below.
        if (arrFields.Contains("id")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("id"), "id"));
        if (arrFields.Contains("datecreated")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated"), "datecreated"));
        if (arrFields.Contains("datemodified")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified"), "datemodified"));
        if (arrFields.Contains("state")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("state"), "state"));
        if (arrFields.Contains("pt_account")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_account"), "pt_account"));
        if (arrFields.Contains("pt_trdate")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_trdate"), "pt_trdate"));
        if (arrFields.Contains("pt_trref")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_trref"), "pt_trref"));
        if (arrFields.Contains("pt_trtype")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_trtype"), "pt_trtype"));
        if (arrFields.Contains("pt_trvalue")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_trvalue"), "pt_trvalue"));
        if (arrFields.Contains("pt_vatval")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_vatval"), "pt_vatval"));
        if (arrFields.Contains("pt_trbal")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_trbal"), "pt_trbal"));
        if (arrFields.Contains("pt_paid")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_paid"), "pt_paid"));
        if (arrFields.Contains("pt_advance")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_advance"), "pt_advance"));
        if (arrFields.Contains("pt_payflag")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_payflag"), "pt_payflag"));
        if (arrFields.Contains("pt_set1day")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_set1day"), "pt_set1day"));
        if (arrFields.Contains("pt_set1")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_set1"), "pt_set1"));
        if (arrFields.Contains("pt_set2day")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_set2day"), "pt_set2day"));
        if (arrFields.Contains("pt_set2")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_set2"), "pt_set2"));
        if (arrFields.Contains("pt_held")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_held"), "pt_held"));
        if (arrFields.Contains("pt_fcrate")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_fcrate"), "pt_fcrate"));
        if (arrFields.Contains("pt_fcdec")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_fcdec"), "pt_fcdec"));
        if (arrFields.Contains("pt_fcval")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_fcval"), "pt_fcval"));
        if (arrFields.Contains("pt_fcbal")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_fcbal"), "pt_fcbal"));
        if (arrFields.Contains("pt_adval")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_adval"), "pt_adval"));
        if (arrFields.Contains("pt_fadval")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_fadval"), "pt_fadval"));
        if (arrFields.Contains("pt_euro")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_euro"), "pt_euro"));
        if (arrFields.Contains("pt_payadvl")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_payadvl"), "pt_payadvl"));
        if (arrFields.Contains("pt_adjsv")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_adjsv"), "pt_adjsv"));
        if (arrFields.Contains("pt_vatset1")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_vatset1"), "pt_vatset1"));
        if (arrFields.Contains("pt_vatset2")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_vatset2"), "pt_vatset2"));
        if (arrFields.Contains("pt_pyroute")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_pyroute"), "pt_pyroute"));
        if (arrFields.Contains("pt_fcvat")) validateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("pt_fcvat"), "pt_fcvat"));

        // validateFields is non-empty whenever the table has any one of its 32 columns. In
        // practice this guard only skips the scan for a table that has none of them.
        if (decimalFields.Count > 0 || dateFields.Count > 0 || validateFields.Count > 0)
        {
          // This phase message is logged once before the scan. The batch messages inside the loop
          // follow it as the scan progresses.
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

          // The label string identifies the timing entry. The LogEndTime call after the scan uses
          // the identical string, so a change to one must be mirrored in the other.
          HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,Summary,Invalid values");

          // One forward-only pass reads every column of every row. The checks below read from this
          // reader by name in the probe and by ordinal in the date and validation sections.
          SqlDataReader reader = Database.GetDataReader("SELECT * FROM [ptran]", "ptran");

          // A null reader skips the whole row scan, but the LogEndTime call after this block still
          // runs, so the timing pair stays balanced.
          if (reader != null)
          {

            #region while reader.Read()

            // numNumberOfRecords and numBatch drive the progress messages. blnFirstException
            // starts true and is cleared after the first issue reported through it. It stays false
            // for the rest of the scan, across rows, so only the first such report in the pass is
            // flagged.
            int numNumberOfRecords = 0;
            bool blnFirstException = true;
            int numBatch = 0;
            string tempValue = string.Empty;


            // Cancellation is tested before each Read. A cancel raised mid-scan ends the loop once
            // the current row's checks finish, and the reader is still closed after the loop.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
            {

              #region Check for invalid data (exceptions)
              // Recreated for each row, so a read failure in one row suppresses validation of that
              // column only within that row.
              List<string> fieldsAlreadyCheckedForException = new List<string>();

              // Reading through the indexer and calling ToString makes the provider materialise
              // the stored value. A value the provider cannot convert surfaces here as an
              // exception that is caught and reported for that column alone, and the loop goes on
              // to the next column.
              foreach (string field in decimalFields)
              {
                try
                {
                  tempValue = reader[field].ToString();
                }
                catch (InvalidOperationException ioe)
                {
                  // The message prefix decides the wording. A decimal the provider could not
                  // determine is reported as most likely too large for the field, while any other
                  // InvalidOperationException is reported with its own message text.
                  if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("ptran", reader, "Cannot read value from 'ptran." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", blnFirstException);
                  else
                    HealthCheckerFeedback.LogTableError("ptran", reader, "Cannot read value from 'ptran." + field + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", blnFirstException);

                  // Recording the column makes the validation switch skip it for this row, so no
                  // typed read of the same value is tried there. Only this catch records the
                  // column. A failure caught by the general handler below is logged, but that
                  // column is still validated afterwards.
                  fieldsAlreadyCheckedForException.Add(field);
                  blnFirstException = false;
                }
                catch (Exception ex)
                {
                  // Any other exception is logged with its message and clears the shared first
                  // flag. The column is not added to fieldsAlreadyCheckedForException, so its
                  // switch case still runs for this row.
                  HealthCheckerFeedback.LogTableError("ptran", reader, "Cannot read value from 'ptran." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", blnFirstException);
                  blnFirstException = false;
                }
                // The counter advances once per probed column, inside this loop, rather than once
                // per row. With all 22 columns present, 100000 is reached during row 4546, because
                // 22 × 4545 = 99990 and the tenth read of the next row makes 100000. When the
                // Exceptions rule is off this loop never runs, so no batch messages appear.
                numNumberOfRecords += 1;
                // On reaching the threshold, the batch number is incremented and announced, and
                // the counter restarts at zero. The next message therefore appears after another
                // 100000 probes.
                if (numNumberOfRecords == 100000)
                {
                  numBatch += 1;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", numBatch));
                  numNumberOfRecords = 0;
                }
              }
              #endregion

              #region check for Suspect / invalid dates
              // Only non-null dates with a year before 1899 are examined. For example, 1898-12-31
              // is reported and 1899-01-01 passes silently. Each report passes true as its final
              // argument instead of the shared blnFirstException flag, and none of them clears
              // that flag.
              foreach (KeyValuePair<int, string> kvp in dateFields)
              {
                // The IsDBNull test must come first. GetDateTime is only reached for a non-null
                // value, through the short-circuit of &&.
                if (!reader.IsDBNull(kvp.Key) && reader.GetDateTime(kvp.Key).Year < 1899)
                {
                  DateTime dte = reader.GetDateTime(kvp.Key);
                  // Years before 1753 are errors, matching the message text and the lower limit of
                  // the SQL Server datetime type. Years from 1753 to 1898 are only warnings. For
                  // example, 1700-03-01 gives an error and 1850-03-01 gives a warning.
                  if (dte.Year < 1753)
                    HealthCheckerFeedback.LogTableError("ptran", reader, "Invalid date '" + dte.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("ptran", reader, "Suspect date '" + dte.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }
              #endregion

              // The flag is true only when the row's state value reads as the text "2". A numeric
              // 2 and the string "2" both match, while a null state converts to an empty string
              // and gives false. Without a state column the flag is always false. When true, every
              // mandatory-field report in this row becomes a warning instead of an error.
              bool blnPartialPostState = arrFields.Contains("state") ? reader["state"].ToString() == "2" : false;

              #region Validate field value
              // Entries are visited in the order of the Add calls above. Each report in a case
              // passes the shared blnFirstException flag and then clears it.
              foreach (KeyValuePair<int, string> kvp in validateFields)
              {
                // Columns whose probe threw InvalidOperationException in this row are skipped
                // entirely, so they get no mandatory, code or range report.
                if (!fieldsAlreadyCheckedForException.Contains(kvp.Value))
                {
                  switch (kvp.Value)
                  {
                    // id counts as empty when it is null or when GetInt32Safe returns 0. Only the
                    // MandatoryField rule applies to id here; uniqueness is checked separately by
                    // the duplicate query after the scan.
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                      {
                        if (reader.IsDBNull(kvp.Key) || reader.GetInt32Safe(kvp.Key) == 0)
                        {
                          // The same message text is used for both severities. Only
                          // blnPartialPostState decides between warning and error. The same
                          // pattern is repeated in every mandatory check below.
                          if (blnPartialPostState)
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Field 'ptran.id' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          else
                            HealthCheckerFeedback.LogTableError("ptran", reader, "Field 'ptran.id' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          blnFirstException = false;
                        }
                      }
                      break;

                    // A creation date counts as empty when it is null or equal to the class's
                    // VariantBlankDate value. This check is independent of the old-date scan
                    // above, which may also report the same column.
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                      {
                        if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                        {
                          if (blnPartialPostState)
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Field 'ptran.datecreated' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          else
                            HealthCheckerFeedback.LogTableError("ptran", reader, "Field 'ptran.datecreated' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          blnFirstException = false;
                        }
                      }
                      break;

                    // datemodified uses the same emptiness test as datecreated: null, or equal to
                    // VariantBlankDate.
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                      {
                        if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                        {
                          if (blnPartialPostState)
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Field 'ptran.datemodified' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          else
                            HealthCheckerFeedback.LogTableError("ptran", reader, "Field 'ptran.datemodified' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          blnFirstException = false;
                        }
                      }
                      break;

                    // state is read with GetInt16Safe, so a value of 0 counts as empty just like a
                    // null. A state of 2 is non-empty and also sets blnPartialPostState for the
                    // row.
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                      {
                        if (reader.IsDBNull(kvp.Key) || reader.GetInt16Safe(kvp.Key) == 0)
                        {
                          if (blnPartialPostState)
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Field 'ptran.state' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          else
                            HealthCheckerFeedback.LogTableError("ptran", reader, "Field 'ptran.state' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          blnFirstException = false;
                        }
                      }
                      break;

                    // pt_account counts as empty when it is null or when GetStringSafe returns an
                    // empty string. This is the same column whose non-empty values are matched
                    // against pname in the orphan lookup.
                    case "pt_account":
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                      {
                        if (reader.IsDBNull(kvp.Key) || reader.GetStringSafe(kvp.Key) == "")
                        {
                          if (blnPartialPostState)
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Field 'ptran.pt_account' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          else
                            HealthCheckerFeedback.LogTableError("ptran", reader, "Field 'ptran.pt_account' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          blnFirstException = false;
                        }
                      }
                      break;

                    // pt_trdate is tested like the audit dates: a null value or VariantBlankDate
                    // counts as empty.
                    case "pt_trdate":
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                      {
                        if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                        {
                          if (blnPartialPostState)
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Field 'ptran.pt_trdate' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          else
                            HealthCheckerFeedback.LogTableError("ptran", reader, "Field 'ptran.pt_trdate' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          blnFirstException = false;
                        }
                      }
                      break;

                    // pt_trref uses the string emptiness test: null, or an empty string from
                    // GetStringSafe.
                    case "pt_trref":
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                      {
                        if (reader.IsDBNull(kvp.Key) || reader.GetStringSafe(kvp.Key) == "")
                        {
                          if (blnPartialPostState)
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Field 'ptran.pt_trref' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          else
                            HealthCheckerFeedback.LogTableError("ptran", reader, "Field 'ptran.pt_trref' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          blnFirstException = false;
                        }
                      }
                      break;

                    // Two independent checks run on this column. The code check warns for any
                    // non-null value outside I, C, A, D, P, F and B. An empty string is outside
                    // that set, so with both rules on, an empty pt_trtype is reported twice: once
                    // as an unrecognized code and once by the mandatory check below.
                    case "pt_trtype":
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckCommonValues))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          string temp = reader.GetStringSafe(kvp.Key);
                          // The comparison uses case-sensitive string inequality against the text
                          // exactly as GetStringSafe returns it.
                          if (temp != "I" && temp != "C" && temp != "A" && temp != "D" && temp != "P" && temp != "F" && temp != "B")
                          {
                            // The list of recognized codes in the message is written out
                            // separately from the condition above, so both must be edited together
                            // when a code is added.
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Unrecognized code '" + temp.ToKeyDisplayText() + "' in field 'ptran." + kvp.Value + "'. Recognized codes are 'A, B, C, D, F, I, P'", "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      // A null or empty value is a mandatory failure, with the severity chosen by
                      // blnPartialPostState as for the other mandatory columns.
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField))
                      {
                        if (reader.IsDBNull(kvp.Key) || reader.GetStringSafe(kvp.Key) == "")
                        {
                          if (blnPartialPostState)
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Field 'ptran.pt_trtype' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          else
                            HealthCheckerFeedback.LogTableError("ptran", reader, "Field 'ptran.pt_trtype' value is empty but should have a value", "id", "Unique ID", blnFirstException);
                          blnFirstException = false;
                        }
                      }
                      break;

                    // Range checks are exempt for zero through the temp != 0 test. After that,
                    // FieldValueIsLess and FieldValueIsGreater compare the column at this ordinal
                    // against the bound. MinMax governs only the lower bound and Overflow only the
                    // upper, so either one can be disabled alone. For example, 1,500,000,000,000
                    // exceeds 999,999,999,999 and is reported as a warning.
                    case "pt_trvalue":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          // The value shown in the message comes from this GetDecimalSafe read.
                          // The comparison itself is done by the helper on the ordinal, and the
                          // column is read again in the Overflow block.
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          // The lower bound has one digit fewer than the upper, so
                          // -100,000,000,000 is reported while +100,000,000,000 passes.
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -99999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_trvalue' value '{0}' is less than the expected minimum value '-99999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 999999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_trvalue' value '{0}' is greater than the expected maximum value '999999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_vatval uses the same bounds and warning severity as pt_trvalue.
                    case "pt_vatval":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -99999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_vatval' value '{0}' is less than the expected minimum value '-99999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 999999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_vatval' value '{0}' is greater than the expected maximum value '999999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_trbal also shares pt_trvalue's bounds, from -99,999,999,999 to
                    // 999,999,999,999, and only warns.
                    case "pt_trbal":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -99999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_trbal' value '{0}' is less than the expected minimum value '-99999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 999999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_trbal' value '{0}' is greater than the expected maximum value '999999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_paid accepts an empty string or A, B or P, and any other non-null value
                    // is a warning. There is no mandatory check for this column, so a null or
                    // empty value produces nothing.
                    case "pt_paid":
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckCommonValues))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          string temp = reader.GetStringSafe(kvp.Key);
                          if (temp != "" && temp != "A" && temp != "B" && temp != "P")
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Unrecognized code '" + temp.ToKeyDisplayText() + "' in field 'ptran." + kvp.Value + "'. Recognized codes are '[Empty], A, B, P'", "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_advance accepts an empty string, N or Y. A value such as X is reported as
                    // unrecognized, while null is skipped before GetStringSafe is called.
                    case "pt_advance":
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckCommonValues))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          string temp = reader.GetStringSafe(kvp.Key);
                          if (temp != "" && temp != "N" && temp != "Y")
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Unrecognized code '" + temp.ToKeyDisplayText() + "' in field 'ptran." + kvp.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_payflag logs out-of-range values as errors rather than warnings. Its
                    // bounds, -9999 and 99999, are asymmetric: -10000 is an error while 10000
                    // passes.
                    case "pt_payflag":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_payflag' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_payflag' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_set1day must lie between -9 and 99, or an error is logged. For example,
                    // 120 exceeds 99 and is reported, while -5 and 0 pass.
                    case "pt_set1day":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_set1day' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_set1day' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_set1 uses bounds from -999,999,999 to 9,999,999,999 and only warns,
                    // unlike its day companion pt_set1day, which raises errors.
                    case "pt_set1":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_set1' value '{0}' is less than the expected minimum value '-999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 9999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_set1' value '{0}' is greater than the expected maximum value '9999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_set2day repeats pt_set1day's range of -9 to 99 with error severity.
                    case "pt_set2day":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_set2day' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_set2day' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_set2 repeats pt_set1's bounds and warning severity.
                    case "pt_set2":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_set2' value '{0}' is less than the expected minimum value '-999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 9999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_set2' value '{0}' is greater than the expected maximum value '9999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_held shares pt_advance's set of an empty string, N and Y, and has no
                    // mandatory check.
                    case "pt_held":
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckCommonValues))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          string temp = reader.GetStringSafe(kvp.Key);
                          if (temp != "" && temp != "N" && temp != "Y")
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Unrecognized code '" + temp.ToKeyDisplayText() + "' in field 'ptran." + kvp.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_fcrate warns outside -9,999,999,999 to 99,999,999,999. pt_adval and
                    // pt_payadvl also warn with these bounds, while pt_fcval, pt_fcbal, pt_fadval
                    // and pt_fcvat use the same bounds but log errors.
                    case "pt_fcrate":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_fcdec must lie between 0 and 9 and is logged as an error otherwise. Both
                    // -1 and 10 are reported, while the temp != 0 test means 0 never reaches
                    // either comparison.
                    case "pt_fcdec":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, 0))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 9))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_fcval logs errors outside -9,999,999,999 to 99,999,999,999. For example,
                    // 100,000,000,000 triggers the overflow error.
                    case "pt_fcval":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9999999999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fcval' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99999999999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fcval' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_fcbal uses the same bounds and error severity as pt_fcval.
                    case "pt_fcbal":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9999999999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fcbal' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99999999999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fcbal' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_adval uses the pt_fcval bounds, but both directions are only warnings.
                    case "pt_adval":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_adval' value '{0}' is less than the expected minimum value '-9999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_adval' value '{0}' is greater than the expected maximum value '99999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_fadval uses the pt_fcval bounds with error severity.
                    case "pt_fadval":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9999999999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fadval' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99999999999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fadval' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_euro warns outside -99,999,999 to 999,999,999. For example, -100,000,000
                    // is reported and 500,000,000 passes.
                    case "pt_euro":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -99999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_euro' value '{0}' is less than the expected minimum value '-99999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_euro' value '{0}' is greater than the expected maximum value '999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_payadvl uses the pt_fcval bounds but only warns.
                    case "pt_payadvl":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_payadvl' value '{0}' is less than the expected minimum value '-9999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_payadvl' value '{0}' is greater than the expected maximum value '99999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // Three overlapping checks run on pt_adjsv. The code check warns for anything
                    // other than 0, 1 or 2, and the range checks raise errors outside 0 to 9. For
                    // example, 5 gives only the code warning, 12 gives the code warning plus an
                    // overflow error, and -1 gives the code warning plus a minimum error.
                    case "pt_adjsv":
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckCommonValues))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          // The code check compares the decimal value directly, so 1.0 equals 1
                          // and passes, while 1.5 is reported as unrecognized.
                          if (temp != 0 && temp != 1 && temp != 2)
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Unrecognized code '" + temp.ToKeyDisplayText() + "' in field 'ptran." + kvp.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, 0))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_adjsv' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 9))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_adjsv' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_vatset1 has the widest bounds in this method, from -999,999,999,999 to
                    // 9,999,999,999,999, and only warns.
                    case "pt_vatset1":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -999999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_vatset1' value '{0}' is less than the expected minimum value '-999999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 9999999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_vatset1' value '{0}' is greater than the expected maximum value '9999999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_vatset2 repeats pt_vatset1's wide bounds and warning severity.
                    case "pt_vatset2":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -999999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_vatset2' value '{0}' is less than the expected minimum value '-999999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 9999999999999))
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, string.Format("Field 'ptran.pt_vatset2' value '{0}' is greater than the expected maximum value '9999999999999' for this field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_pyroute follows the same three-check pattern as pt_adjsv: a warning
                    // outside 0, 1 and 2, plus errors outside 0 to 9. A value of 3 therefore gives
                    // only the warning.
                    case "pt_pyroute":
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckCommonValues))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && temp != 1 && temp != 2)
                          {
                            HealthCheckerFeedback.LogTableWarning("ptran", reader, "Unrecognized code '" + temp.ToKeyDisplayText() + "' in field 'ptran." + kvp.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, 0))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_pyroute' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 9))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_pyroute' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                    // pt_fcvat uses the pt_fcval bounds with error severity.
                    case "pt_fcvat":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinMax))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsLess<decimal>(kvp.Key, -9999999999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fcvat' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                      {
                        if (!reader.IsDBNull(kvp.Key))
                        {
                          decimal temp = reader.GetDecimalSafe(kvp.Key);
                          if (temp != 0 && reader.FieldValueIsGreater<decimal>(kvp.Key, 99999999999))
                          {
                            HealthCheckerFeedback.LogTableError("ptran", reader, string.Format("Field 'ptran.pt_fcvat' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", temp), "id", "Unique ID", blnFirstException);
                            blnFirstException = false;
                          }
                        }
                      }
                      break;

                  }
                }

              }
              #endregion

            }

            // Closes the scan reader before the duplicate and orphan queries open their own
            // readers. It runs whether the loop ended normally or stopped on cancellation.
            reader.Close();
            reader = null;

            #endregion

          }
          // This end time is logged even when the reader was null, keeping it paired with the
          // start time logged before the query.
          HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,Summary,Invalid values");
        }

        #region Check for duplicate records for each unique key field

        // Duplicate detection for id is done by SQL rather than in memory. The GROUP BY with
        // HAVING count(*) > 1 returns one row per repeated id, so an id that occurs three times
        // yields a single report for that value, not three.
        if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
        {
          // The start time is logged before the cancellation test, so a cancelled run still
          // records this timed phase with no work inside it. The check also requires an id column
          // to exist.
          HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,Summary,Duplicates");
          if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [ptran] GROUP BY [id] HAVING count(*) > 1", "ptran");

            if (duplicateReader != null)
            {
              // This counter only sets the flag passed to each report; it never produces progress
              // messages.
              int numNumberOfRecords = 0;
              while (duplicateReader.Read())
              {
                // GetExpression supplies the repeated id value for the message. The final flag is
                // true for the first reported id and again after every 100000 reports. For
                // example, the 100001st duplicate is flagged as first again, because the counter
                // wrapped back to zero.
                HealthCheckerFeedback.LogTableError("ptran", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", numNumberOfRecords == 0);
                numNumberOfRecords += 1;
                if (numNumberOfRecords == 100000) numNumberOfRecords = 0;
              }
              duplicateReader.Close();
              duplicateReader = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,Summary,Duplicates");
        }

        #endregion

        #region Check for orphans

        // Each orphan lookup is a left outer join from ptran to a parent table that keeps child
        // rows with no matching parent. A child key that is blank or null is never reported,
        // because NULL <> '' is not true and blank keys are filtered out explicitly. The three
        // lookups run independently, each only when the child column exists in ptran and the key
        // column exists in the parent table.
        if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
        {
          if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("pt_account"))
          {
            // The timing label names both tables, so each of the three lookups gets its own start
            // and end pair.
            HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,pname,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            // Reads the parent table's column names. If pname has no pn_account column, the query
            // is not run, but the end time below is still logged.
            string[] arrTempFields = Database.GetAllFieldNames("pname", "ptran");

            if (arrTempFields.Contains("pn_account"))
            {
              // SELECT child.* returns whole ptran rows, including the id column named in each
              // report, rather than just the unmatched key.
              SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [ptran] child LEFT OUTER JOIN [pname] parent on child.[pt_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[pt_account] <> '') ", "ptran");

              if (orphanReader != null)
              {
                int numNumberOfRecords = 0;
                while (orphanReader.Read())
                {
                  // The unmatched key is shown through ToKeyDisplayText. The first flag follows
                  // the same wrap-at-100000 counter pattern as the duplicate check.
                  HealthCheckerFeedback.LogTableError("ptran", orphanReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + orphanReader["pt_account"].ToKeyDisplayText() + "'", "id", "Unique ID", numNumberOfRecords == 0);
                  numNumberOfRecords += 1;
                  if (numNumberOfRecords == 100000) numNumberOfRecords = 0;
                }
                // Each lookup closes its reader before the next lookup opens a new one.
                orphanReader.Close();
                orphanReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,pname,Orphans");
          }

          // The second lookup matches pt_fcurr against xc_curr in zxchg. It is skipped when ptran
          // has no pt_fcurr column or zxchg has no xc_curr column.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("pt_fcurr"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,zxchg,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            string[] arrTempFields = Database.GetAllFieldNames("zxchg", "ptran");

            if (arrTempFields.Contains("xc_curr"))
            {
              SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [ptran] child LEFT OUTER JOIN [zxchg] parent on child.[pt_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[pt_fcurr] <> '') ", "ptran");

              if (orphanReader != null)
              {
                int numNumberOfRecords = 0;
                while (orphanReader.Read())
                {
                  HealthCheckerFeedback.LogTableError("ptran", orphanReader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + orphanReader["pt_fcurr"].ToKeyDisplayText() + "'", "id", "Unique ID", numNumberOfRecords == 0);
                  numNumberOfRecords += 1;
                  if (numNumberOfRecords == 100000) numNumberOfRecords = 0;
                }
                orphanReader.Close();
                orphanReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,zxchg,Orphans");
          }

          // The third lookup matches pt_rcode against po_code in preasn, with the same
          // column-existence guards and blank-key exclusion.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("pt_rcode"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.ptran,preasn,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            string[] arrTempFields = Database.GetAllFieldNames("preasn", "ptran");

            if (arrTempFields.Contains("po_code"))
            {
              SqlDataReader orphanReader = Database.GetDataReader("SELECT child.* FROM [ptran] child LEFT OUTER JOIN [preasn] parent on child.[pt_rcode] = parent.[po_code] where parent.[po_code] is null and (child.[pt_rcode] <> '') ", "ptran");

              if (orphanReader != null)
              {
                int numNumberOfRecords = 0;
                while (orphanReader.Read())
                {
                  HealthCheckerFeedback.LogTableError("ptran", orphanReader, "Referential integrity issue. No matching record can be found in 'preasn' for foreign key '" + orphanReader["pt_rcode"].ToKeyDisplayText() + "'", "id", "Unique ID", numNumberOfRecords == 0);
                  numNumberOfRecords += 1;
                  if (numNumberOfRecords == 100000) numNumberOfRecords = 0;
                }
                orphanReader.Close();
                orphanReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,preasn,Orphans");
          }

          // This end time is logged whenever the Orphans rule is on, even when cancellation or
          // missing columns skipped all three lookups.
          HealthCheckerFeedback.LogEndTime("DHC.Table.ptran,Orphans");
        }

        #endregion
      }

      // Closes the phase opened by LogPhaseStart. It is reached on every path, including a missing
      // table and a cancelled run.
      HealthCheckerFeedback.LogPhaseEnd();
    }

    #endregion
    #endregion
  }
}
