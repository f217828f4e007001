/*
 * Scans the sname table for bad data and reports every finding through HealthCheckerFeedback
 * instead of returning a result. It first checks which columns this database actually has and
 * which rule types are enabled, and from that builds three column lists. One forward pass over
 * SELECT * then runs the read, date and per-column content checks on each row. Next, grouped
 * queries look for repeated sn_account and id values, and left-join queries find rows whose lookup
 * codes have no parent row in vcntry, slook, sprfls, sterms or cware. A stage is skipped when its
 * rule is off, its columns are missing or the run is cancelled, and all stages run between
 * LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Runs the checks for sname in a fixed order: invalid values, then duplicates, then orphans.
    /// The stages share only two things: the cached column list and the cancellation flag read from
    /// HealthCheckerFeedback.Result. Each stage issues its own query and disposes its own reader,
    /// so one stage can be removed or moved without touching the others.
    /// </summary>
    private void ValidateTable_sname()
    {
      // Opens the phase that the LogPhaseEnd call at the bottom closes. That call sits outside the
      // table-exists test, so a missing table still produces a matching start and end with nothing
      // logged between them.
      HealthCheckerFeedback.LogPhaseStart("Table sname", "sname", "Accounts (SL)");
      // When the table is absent, no query is issued at all and the method goes straight to
      // LogPhaseEnd.
      if (Database.DoesTableExist("sname"))
      {
        // Cache a list of table fields
        var tableFields = Database.GetAllFieldNames("sname");

        // Cache prioritized list of fields to check non-zero
        var fieldsToCheckNonZero = new List<string>();
        // A column is queued only if it exists in this database and the NullValue rule is on. With
        // the rule off, this list stays empty and Validation 1 reads nothing. The order of these
        // lines sets the order in which values are read, and so the order of any read errors
        // within a row.
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("id")) fieldsToCheckNonZero.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_trnover")) fieldsToCheckNonZero.Add("sn_trnover");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_currbal")) fieldsToCheckNonZero.Add("sn_currbal");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_crlim")) fieldsToCheckNonZero.Add("sn_crlim");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_ordrbal")) fieldsToCheckNonZero.Add("sn_ordrbal");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_priorty")) fieldsToCheckNonZero.Add("sn_priorty");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_nextpay")) fieldsToCheckNonZero.Add("sn_nextpay");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_dl_flag")) fieldsToCheckNonZero.Add("sn_dl_flag");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_docmail")) fieldsToCheckNonZero.Add("sn_docmail");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_crdrate")) fieldsToCheckNonZero.Add("sn_crdrate");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_dl_pubid")) fieldsToCheckNonZero.Add("sn_dl_pubid");
        if (DoCheckRule(HealthCheckerRuleTypes.NullValue) && tableFields.Contains("sn_ovravmt")) fieldsToCheckNonZero.Add("sn_ovravmt");

        // Cache prioritized list of fields to check save date
        var fieldsToCheckSaveDate = new List<KeyValuePair<int, string>>();
        // Date columns are stored with an ordinal from the cached field list, not by name, because
        // the row loop passes that number to IsDBNull and GetDateTime. This relies on the SELECT *
        // reader returning its columns in the same order as the list GetAllFieldNames produced.
        // Whatever GetArrayIndex returns for datecreated is used directly as the reader column.
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("datecreated")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("datemodified")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("sn_lastinv")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_lastinv"), "sn_lastinv"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("sn_lastrec")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_lastrec"), "sn_lastrec"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("sn_dl_date")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_dl_date"), "sn_dl_date"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("sn_lupdate")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_lupdate"), "sn_lupdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("sn_fcreate")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_fcreate"), "sn_fcreate"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("sn_trndate")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_trndate"), "sn_trndate"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("sn_cldate")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_cldate"), "sn_cldate"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFields.Contains("sn_crdchck")) fieldsToCheckSaveDate.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_crdchck"), "sn_crdchck"));

        // Cache prioritized list of fields to check for nulls
        var fieldsToCheckNulls = new List<KeyValuePair<int, string>>();
        // This list is not filtered by a rule. Each switch case below checks its own rule for
        // every row, so a column is queued whenever it exists. There are 19 candidate columns, and
        // only those present are added, each with its ordinal and name kept together for the
        // switch.
        if (tableFields.Contains("id")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
        if (tableFields.Contains("datecreated")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
        if (tableFields.Contains("datemodified")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
        if (tableFields.Contains("state")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
        if (tableFields.Contains("sn_account")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_account"), "sn_account"));
        if (tableFields.Contains("sn_name")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_name"), "sn_name"));
        if (tableFields.Contains("sn_trnover")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_trnover"), "sn_trnover"));
        if (tableFields.Contains("sn_currbal")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_currbal"), "sn_currbal"));
        if (tableFields.Contains("sn_crlim")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_crlim"), "sn_crlim"));
        if (tableFields.Contains("sn_ordrbal")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_ordrbal"), "sn_ordrbal"));
        if (tableFields.Contains("sn_priorty")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_priorty"), "sn_priorty"));
        if (tableFields.Contains("sn_nextpay")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_nextpay"), "sn_nextpay"));
        if (tableFields.Contains("sn_dl_flag")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_dl_flag"), "sn_dl_flag"));
        if (tableFields.Contains("sn_estore")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_estore"), "sn_estore"));
        if (tableFields.Contains("sn_crdrate")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_crdrate"), "sn_crdrate"));
        if (tableFields.Contains("sn_bic")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_bic"), "sn_bic"));
        if (tableFields.Contains("sn_iban")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_iban"), "sn_iban"));
        if (tableFields.Contains("sn_dl_pubid")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_dl_pubid"), "sn_dl_pubid"));
        if (tableFields.Contains("sn_ovravmt")) fieldsToCheckNulls.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sn_ovravmt"), "sn_ovravmt"));

        // Only proceed if any primary check validations apply
        if ((fieldsToCheckNonZero.Count > 0) || (fieldsToCheckSaveDate.Count > 0) || (fieldsToCheckNulls.Count > 0))
        {
          // The test just above is true whenever the table has at least one of the 19 columns in
          // the third list, because that list ignores rule settings. So the full row scan runs
          // even when the NullValue and BadDate rules are both off.
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          // Starts a timer under this key. LogEndTime with the same key closes it after the reader
          // has been disposed, so the timing covers the whole row scan.
          HealthCheckerFeedback.LogStartTime("DHC.Table.sname,Summary,Invalid values");

          // SELECT * is needed for two reasons: the cached ordinals refer to positions in the full
          // column list, and every LogTableError call receives the reader so it can take the
          // identifying sn_account or id value from the current row. The using block disposes the
          // reader even if a check throws.
          using (var reader = Database.GetDataReader("SELECT * FROM [sname]", "sname"))
          {
            // A null reader skips the scan without any message from this method. The phase message
            // and the timer for this stage are still closed normally.
            if (reader != null)
            {
              // batchCount counts individual field reads in Validation 1, not rows. batch is the
              // running number shown in the progress messages.
              var batchCount = 0;
              // Starts true so the first issue reported in this scan is flagged for a table
              // header. Most log calls in the loop set it to false afterwards, so later issues
              // pass false.
              var logTableHeader = true;
              var batch = 0;
              var fieldValueString = String.Empty;
              // Cancellation is tested before each Read, so a cancel stops the scan before the
              // next row is fetched, while the checks for the current row still finish. The
              // operand order matters: testing Read first would fetch a row that is then never
              // checked.
              while (!HealthCheckerFeedback.Result.ProcessCancelled && (reader.Read()))
              {
                // Validation 1 - Read non-null
                var fieldToCheckNonNull = new List<string>();
                // Each queued column is read once per row. fieldToCheckNonNull is rebuilt for
                // every row and collects the columns whose read threw InvalidOperationException,
                // so Validation 3 skips those columns for that row only.
                foreach (var fieldToCheck in fieldsToCheckNonZero)
                {
                  try
                  {
                    // Reading through the indexer makes the provider convert the stored value. A
                    // value the column type cannot represent throws here, and catching that throw
                    // is how this step detects it.
                    fieldValueString = reader[fieldToCheck].ToString();
                  }
                  catch (InvalidOperationException ioe)
                  {
                    // The provider's decimal-conversion failure is recognised by its message
                    // prefix and replaced with a message saying the stored value is too large for
                    // the field. Any other InvalidOperationException passes its own message
                    // through. Both messages identify the row by sn_account.
                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                      HealthCheckerFeedback.LogTableError("sname", reader, "Cannot read value from 'sname." + fieldToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "sn_account", "Account", logTableHeader);
                    else
                      HealthCheckerFeedback.LogTableError("sname", reader, "Cannot read value from 'sname." + fieldToCheck + "'. Reason: " + ioe.Message + ".", "sn_account", "Account", logTableHeader);
                    // Recording the failed column stops Validation 3 from running its typed
                    // getters and range checks on the same unreadable value later in this row.
                    fieldToCheckNonNull.Add(fieldToCheck);
                    // Clears the header flag so later issues in this scan are logged without a
                    // fresh header.
                    logTableHeader = false;
                  }
                  catch (Exception ex)
                  {
                    // Any other exception is logged with its own message, again keyed by
                    // sn_account. The loop then moves on to the next queued column.
                    HealthCheckerFeedback.LogTableError("sname", reader, "Cannot read value from 'sname." + fieldToCheck + "'. Reason: " + ex.Message + ".", "sn_account", "Account", logTableHeader);
                    logTableHeader = false;
                  }

                  // Report progress every 100000 values read
                  batchCount++;
                  // Example: with all 12 queued columns present, 8333 rows give 99996 reads, so
                  // the counter reaches 100000 on the fourth column of row 8334. After that a
                  // message appears roughly every 8334 rows. With only one column queued, a
                  // message appears every 100000 rows. The counter resets after each message, and
                  // batch numbers start at 1.
                  if (batchCount == 100000)
                  {
                    batch++;
                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                    batchCount = 0;
                  }
                }

                // Validation 2 - Only allow dates that exceed the minimum allowable (01/01/1753) in MS SQL Server
                foreach (var fieldToCheck in fieldsToCheckSaveDate)
                {
                  // IsDBNull runs first, so GetDateTime is never called on a null. Only dates with
                  // a year before 1899 go on to the inner test; later dates produce no message.
                  if (!reader.IsDBNull(fieldToCheck.Key) && (reader.GetDateTime(fieldToCheck.Key).Year < 1899))
                  {
                    // Re-reads the same value for use in the message and in the stricter year
                    // test.
                    var dateValue = reader.GetDateTime(fieldToCheck.Key);
                    // Example: 15/06/1700 is before 1753 and is logged as an error. 15/06/1820
                    // falls between 1753 and 1898 and is logged as a suspect-date warning.
                    // 15/06/1950 fails the outer test and is not reported. Both messages identify
                    // the row by id, always pass true as the header flag, and leave logTableHeader
                    // unchanged.
                    if (dateValue.Year < 1753)
                      HealthCheckerFeedback.LogTableError("sname", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    else
                      HealthCheckerFeedback.LogTableWarning("sname", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                  }
                }

                // A row counts as closed only when state converts to the string "2". A null state
                // converts to an empty string and counts as open. The Contains guard prevents
                // using the indexer on a missing column. The flag affects only the empty-value
                // cases below, turning their errors into warnings; range, code and pattern checks
                // ignore it.
                var isRecordClosed = tableFields.Contains("state") && ((reader["state"].ToString() == "2"));

                // Validation 3 - Anomalies
                foreach (var fieldToCheck in fieldsToCheckNulls)
                {
                  // Columns whose raw read failed in Validation 1 for this row are skipped here,
                  // so a bad value produces one read error and the typed checks are not run on it.
                  if (!fieldToCheckNonNull.Contains(fieldToCheck.Value))
                  {
                    // Each case checks its own rule again on every row, so a case whose rules are
                    // all off does nothing. Range, code and pattern cases also skip nulls before
                    // reading, because emptiness is handled only by the first six cases.
                    switch (fieldToCheck.Value)
                    {
                      case "id":
                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                        {
                          // In a pre-migration check a zero id is accepted and only a null is
                          // reported; otherwise both null and 0 count as empty. Because of the
                          // short-circuit ||, GetInt32Safe is reached only when the value is not
                          // null.
                          if ((reader.IsDBNull(fieldToCheck.Key)) || ((reader.GetInt32Safe(fieldToCheck.Key) == 0) && !IsPreMigrationHealthCheck))
                          {
                            // A closed row gets a warning rather than an error for the same text.
                            // The date, state and name cases below follow the same pattern.
                            if (isRecordClosed)
                              HealthCheckerFeedback.LogTableWarning("sname", reader, "Field 'sname.id' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            else
                              HealthCheckerFeedback.LogTableError("sname", reader, "Field 'sname.id' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            logTableHeader = false;
                          }
                        }
                        break;

                      case "datecreated":
                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                        {
                          // A value equal to VariantBlankDate is treated the same as a null, so
                          // either one is reported as an empty datecreated. datemodified uses the
                          // same test below.
                          if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate))
                          {
                            if (isRecordClosed)
                              HealthCheckerFeedback.LogTableWarning("sname", reader, "Field 'sname.datecreated' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            else
                              HealthCheckerFeedback.LogTableError("sname", reader, "Field 'sname.datecreated' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            logTableHeader = false;
                          }
                        }
                        break;

                      case "datemodified":
                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                        {
                          if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetDateTime(fieldToCheck.Key) == VariantBlankDate))
                          {
                            if (isRecordClosed)
                              HealthCheckerFeedback.LogTableWarning("sname", reader, "Field 'sname.datemodified' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            else
                              HealthCheckerFeedback.LogTableError("sname", reader, "Field 'sname.datemodified' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            logTableHeader = false;
                          }
                        }
                        break;

                      case "state":
                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                        {
                          // Both null and 0 count as an empty state.
                          if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetInt16Safe(fieldToCheck.Key) == 0))
                          {
                            if (isRecordClosed)
                              HealthCheckerFeedback.LogTableWarning("sname", reader, "Field 'sname.state' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            else
                              HealthCheckerFeedback.LogTableError("sname", reader, "Field 'sname.state' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            logTableHeader = false;
                          }
                        }
                        break;

                      case "sn_account":
                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                        {
                          // Null and the empty string are both treated as missing. The string
                          // comparison is ordinal, so any other content passes this test.
                          if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetStringSafe(fieldToCheck.Key) == String.Empty))
                          {
                            if (isRecordClosed)
                              HealthCheckerFeedback.LogTableWarning("sname", reader, "Field 'sname.sn_account' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            else
                              HealthCheckerFeedback.LogTableError("sname", reader, "Field 'sname.sn_account' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            logTableHeader = false;
                          }
                        }
                        break;

                      case "sn_name":
                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                        {
                          if ((reader.IsDBNull(fieldToCheck.Key)) || (reader.GetStringSafe(fieldToCheck.Key) == String.Empty))
                          {
                            if (isRecordClosed)
                              HealthCheckerFeedback.LogTableWarning("sname", reader, "Field 'sname.sn_name' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            else
                              HealthCheckerFeedback.LogTableError("sname", reader, "Field 'sname.sn_name' value is empty but should have a value", "sn_account", "Account", logTableHeader);
                            logTableHeader = false;
                          }
                        }
                        break;

                      case "sn_trnover":
                        // Every numeric range case has this shape: each bound has its own rule,
                        // nulls are skipped, and a value of exactly 0 never reaches the
                        // comparison, so zero always passes. sn_trnover, sn_currbal and sn_ordrbal
                        // report warnings against an expected range of -999999999999 to
                        // 9999999999999. The other numeric columns report errors against their own
                        // allowed ranges.
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            // fieldValue is used only for the message text. The comparison itself
                            // is done by FieldValueIsLess on the reader, using the column ordinal
                            // and the bound.
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // Decimal built from a long integer is exact, so a twelve-digit bound
                            // like this one has no rounding.
                            var minFieldValue = new Decimal(-999999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Field 'sname.sn_trnover' value '{fieldValue}' is less than the expected minimum value '-999999999999' for this field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        // The upper bound has one more digit than the lower bound: the lower bound
                        // is twelve nines with a minus sign, and the upper bound is thirteen
                        // nines.
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(9999999999999);
                            // FieldValueIsGreater gets the ordinal and the bound in the same way
                            // as the lower check. The zero test is evaluated first, so a zero
                            // value never reaches the extension call.
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Field 'sname.sn_trnover' value '{fieldValue}' is greater than the expected maximum value '9999999999999' for this field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_currbal":
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // Same bounds and warning level as sn_trnover.
                            var minFieldValue = new Decimal(-999999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Field 'sname.sn_currbal' value '{fieldValue}' is less than the expected minimum value '-999999999999' for this field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(9999999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Field 'sname.sn_currbal' value '{fieldValue}' is greater than the expected maximum value '9999999999999' for this field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_crlim":
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // sn_crlim is checked against -9999999 to 99999999 and reports errors.
                            // For example, 150000000 lies above the maximum 99999999 named in the
                            // message, and -10000000 lies below the minimum.
                            var minFieldValue = new Decimal(-9999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_crlim' value '{fieldValue}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(99999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_crlim' value '{fieldValue}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_ordrbal":
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // Same bounds and warning level as sn_trnover.
                            var minFieldValue = new Decimal(-999999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Field 'sname.sn_ordrbal' value '{fieldValue}' is less than the expected minimum value '-999999999999' for this field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(9999999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Field 'sname.sn_ordrbal' value '{fieldValue}' is greater than the expected maximum value '9999999999999' for this field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_priorty":
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // The minimum is 0, and the zero test skips 0 itself, so this lower
                            // check concerns only negative values, for example -1.
                            var minFieldValue = new Decimal(0);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_priorty' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // The allowed range for sn_priorty is 0 to 9. A stored 10 lies above
                            // the maximum named in the error message.
                            var maxFieldValue = new Decimal(9);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_priorty' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_nextpay":
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // sn_nextpay is checked against -9999 to 99999 and reports errors. For
                            // example, -10000 lies below the minimum and 100000 above the maximum.
                            var minFieldValue = new Decimal(-9999);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_nextpay' value '{fieldValue}' is less than the allowed minimum value '-9999' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(99999);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_nextpay' value '{fieldValue}' is greater than the allowed maximum value '99999' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;
                      case "sn_dl_flag":
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // sn_dl_flag uses the same 0 to 9 range and error level as sn_priorty.
                            var minFieldValue = new Decimal(0);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_dl_flag' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(9);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_dl_flag' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_estore":
                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCode))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetStringSafe(fieldToCheck.Key);
                            // Only the empty string, "N" and "Y" are accepted. The comparison is
                            // ordinal and case-sensitive, so a lowercase "y" is reported as an
                            // unrecognized code. The result is a warning, not an error.
                            if ((fieldValue != "") && (fieldValue != "N") && (fieldValue != "Y"))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Unrecognized code '{fieldValue.ToKeyDisplayText()}' in field 'sname.{fieldToCheck.Value}'. Recognized codes are '[Empty], N, Y'", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_crdrate":
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // sn_crdrate is checked against -999999999 to 9999999999 and reports
                            // errors. The upper bound again has one more digit than the lower one.
                            var minFieldValue = new Decimal(-999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_crdrate' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(9999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_crdrate' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_bic":
                        if (DoCheckRule(HealthCheckerRuleTypes.FailsValidationCheck))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetStringSafe(fieldToCheck.Key);
                            // The pattern requires six uppercase letters, then one uppercase
                            // letter or a digit from 2 to 9, then one uppercase letter other than
                            // O or any digit, then optionally three more uppercase letters or
                            // digits, and finally any number of trailing spaces. Example: ABCDEF2A
                            // and ABCDEF2AXYZ match. ABCDEF2O fails because of the O in the eighth
                            // place. abcdef2a fails because the letters must be uppercase. A nine-
                            // or ten-character value fails.
                            var regex = new Regex(@"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$");
                            // Null and empty values are not checked against the pattern, so a
                            // blank sn_bic is never reported here. A mismatch is logged as a
                            // warning.
                            if (!String.IsNullOrEmpty(fieldValue) && (!regex.IsMatch(fieldValue)))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Field 'sname.sn_bic' value '{fieldValue}' does not match the expected pattern for this field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_iban":
                        if (DoCheckRule(HealthCheckerRuleTypes.FailsValidationCheck))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetStringSafe(fieldToCheck.Key);
                            // The pattern requires two uppercase letters, two digits, then 1 to 30
                            // letters of either case or digits, and finally optional trailing
                            // spaces. Example: AB12CD34 matches, while A112CD34 and ab12CD34 fail
                            // because they do not start with two uppercase letters. AB12 alone
                            // fails because at least one character must follow the digits, and
                            // more than 34 non-space characters fail.
                            var regex = new Regex(@"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$");
                            // As with sn_bic, an empty value passes without checking and a
                            // mismatch is a warning.
                            if (!String.IsNullOrEmpty(fieldValue) && (!regex.IsMatch(fieldValue)))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Field 'sname.sn_iban' value '{fieldValue}' does not match the expected pattern for this field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_dl_pubid":
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            // sn_dl_pubid uses the same -999999999 to 9999999999 range and error
                            // level as sn_crdrate.
                            var minFieldValue = new Decimal(-999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_dl_pubid' value '{fieldValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(9999999999);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_dl_pubid' value '{fieldValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;

                      case "sn_ovravmt":
                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCode))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            // The code check and the range checks for sn_ovravmt are independent.
                            // A stored 3 gets only the unrecognized-code warning, because it lies
                            // inside 0 to 9. A stored 12 gets that warning and also lies above the
                            // maximum 9 named in the range error. A stored 0 passes both.
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            if ((fieldValue != 0) && (fieldValue != 1) && (fieldValue != 2))
                            {
                              HealthCheckerFeedback.LogTableWarning("sname", reader, $"Unrecognized code '{fieldValue.ToKeyDisplayText()}' in field 'sname.{fieldToCheck.Value}'. Recognized codes are '0, 1, 2'", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        // This lower check with a minimum of 0 concerns only negatives, which the
                        // code check above also reports.
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var minFieldValue = new Decimal(0);
                            if ((fieldValue != 0) && (reader.FieldValueIsLess(fieldToCheck.Key, minFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_ovravmt' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        // The upper bound 9 is wider than the recognized codes, so values from 3
                        // to 9 are reported only by the code warning.
                        if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanEqual))
                        {
                          if (!reader.IsDBNull(fieldToCheck.Key))
                          {
                            var fieldValue = reader.GetDecimalSafe(fieldToCheck.Key);
                            var maxFieldValue = new Decimal(9);
                            if ((fieldValue != 0) && (reader.FieldValueIsGreater(fieldToCheck.Key, maxFieldValue)))
                            {
                              HealthCheckerFeedback.LogTableError("sname", reader, $"Field 'sname.sn_ovravmt' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "sn_account", "Account", logTableHeader);
                              logTableHeader = false;
                            }
                          }
                        }
                        break;


                    }
                  }
                }
              }
              // The reader is closed explicitly inside the using block. Disposal at the end of the
              // block follows, and only after that is the timer stopped.
              reader.Close();
            }
          }

          // Ends the invalid-values timer started before the reader was opened, whether or not the
          // reader was null.
          HealthCheckerFeedback.LogEndTime("DHC.Table.sname,Summary,Invalid values");
        }

        // Check if result feedback is required
        if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRecord))
        {
          // The duplicates timer wraps both grouped queries, so its time includes the id check
          // when that runs.
          HealthCheckerFeedback.LogStartTime("DHC.Table.sname,Summary,Duplicates");

          // Cancellation is checked only before each duplicate query is issued. The read loop
          // itself does not check it, so a duplicate query that has started reports all of its
          // rows.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_account"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // GROUP BY with HAVING count(*) > 1 returns one row per repeated value, not one per
            // record, so three rows sharing an sn_account produce one report. The reader holds
            // only the key and its count, which is why sn_account itself is passed as the
            // identifying column.
            using (var reader = Database.GetDataReader("SELECT [sn_account], count(*) FROM [sname] GROUP BY [sn_account] HAVING count(*) > 1", "sname"))
            {
              if (reader != null)
              {
                var batchCount = 0;
                while (reader.Read())
                {
                  // The header flag is true for the first returned row and again each time
                  // batchCount wraps back to 0. Example: with 250000 repeated values, the flag is
                  // true on rows 1, 100001 and 200001.
                  HealthCheckerFeedback.LogTableError("sname", reader, "Duplicate values '" + reader.GetExpression("sn_account") + "' found in 'sn_account'. This should be unique.", "sn_account", "Account", batchCount == 0);
                  batchCount++;
                  if (batchCount == 100000) batchCount = 0;
                }
                reader.Close();
              }
            }
          }
          // The id duplicate check is skipped in a pre-migration check, consistent with the zero
          // id being accepted in the row scan above.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Uses the same grouping as the sn_account query, keyed on id, and reports the rows
            // under the label Id.
            using (var reader = Database.GetDataReader("SELECT [id], count(*) FROM [sname] GROUP BY [id] HAVING count(*) > 1", "sname"))
            {
              if (reader != null)
              {
                var batchCount = 0;
                while (reader.Read())
                {
                  HealthCheckerFeedback.LogTableError("sname", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);
                  batchCount++;
                  if (batchCount == 100000) batchCount = 0;
                }
                reader.Close();
              }
            }
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.sname,Summary,Duplicates");
        }

        // Check if result feedback is required
        if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecord))
        {
          // Each orphan check has its own guards: cancellation, the child column being present,
          // and then the parent's key columns being found. A failed guard skips only that one
          // check.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_ctry"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.sname,vcntry,Orphans");

            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            // Looks up the parent table's columns so the join is built only when the key column it
            // names is found.
            var lookUpTableFields = Database.GetAllFieldNames("vcntry", "sname");
            // Validation - checking for foreign keys that don't have a match in the parent
            if (lookUpTableFields.Contains("vt_country"))
            {
              // The LEFT OUTER JOIN keeps every sname row. A null parent.vt_country marks a row
              // with no matching vcntry entry. The condition child <> '' excludes blank codes, and
              // a null sn_ctry is excluded too, because comparing null with <> in SQL is not true.
              // Example: an sn_ctry of ZZ with no vcntry row is reported.
              using (var reader = Database.GetDataReader("SELECT child.* FROM [sname] child LEFT OUTER JOIN [vcntry] parent on child.[sn_ctry] = parent.[vt_country] where parent.[vt_country] is null and (child.[sn_ctry] <> '') ", "sname"))
              {
                if (reader != null)
                {
                  var batchCount = 0;
                  while (reader.Read())
                  {
                    // Selecting child.* gives LogTableError the sn_account value to identify the
                    // row and gives the message the unmatched sn_ctry value.
                    HealthCheckerFeedback.LogTableError("sname", reader, "Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '" + reader["sn_ctry"].ToKeyDisplayText() + "'", "sn_account", "Account", batchCount == 0);
                    batchCount++;
                    if (batchCount == 100000) batchCount = 0;
                  }
                  reader.Close();
                }
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.sname,vcntry,Orphans");
          }

          // This and the other slook checks each start a timer under the same key,
          // DHC.Table.sname,slook,Orphans, and end it before the next one starts.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_cmgroup"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.sname,slook,Orphans");

            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var lookUpTableFields = Database.GetAllFieldNames("slook", "sname");
            // Validation - checking for foreign keys that don't have a match in the parent
            if (lookUpTableFields.Contains("lk_type") && (lookUpTableFields.Contains("lk_code")))
            {
              // The join requires lk_type to equal the literal C as well as lk_code to match
              // sn_cmgroup. So a value found in slook only under another type is still reported.
              // The message shows the key as type|code, for example C|ABC.
              using (var reader = Database.GetDataReader("SELECT child.* FROM [sname] child LEFT OUTER JOIN [slook] parent on 'C' = parent.[lk_type] and child.[sn_cmgroup] = parent.[lk_code] where parent.[lk_type] is null and (child.[sn_cmgroup] <> '') ", "sname"))
              {
                if (reader != null)
                {
                  var batchCount = 0;
                  while (reader.Read())
                  {
                    // The header flag resets every 100000 reported rows, as in the duplicate
                    // checks.
                    HealthCheckerFeedback.LogTableError("sname", reader, "Referential integrity issue. No matching record can be found in 'slook' for foreign key 'C|" + reader["sn_cmgroup"].ToKeyDisplayText() + "'", "sn_account", "Account", batchCount == 0);
                    batchCount++;
                    if (batchCount == 100000) batchCount = 0;
                  }
                  reader.Close();
                }
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.sname,slook,Orphans");
          }

          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_region"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.sname,slook,Orphans");

            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var lookUpTableFields = Database.GetAllFieldNames("slook", "sname");
            // Validation - checking for foreign keys that don't have a match in the parent
            if (lookUpTableFields.Contains("lk_type") && (lookUpTableFields.Contains("lk_code")))
            {
              // Same as the sn_cmgroup check, with sn_region matched against slook rows of type G.
              using (var reader = Database.GetDataReader("SELECT child.* FROM [sname] child LEFT OUTER JOIN [slook] parent on 'G' = parent.[lk_type] and child.[sn_region] = parent.[lk_code] where parent.[lk_type] is null and (child.[sn_region] <> '') ", "sname"))
              {
                if (reader != null)
                {
                  var batchCount = 0;
                  while (reader.Read())
                  {
                    HealthCheckerFeedback.LogTableError("sname", reader, "Referential integrity issue. No matching record can be found in 'slook' for foreign key 'G|" + reader["sn_region"].ToKeyDisplayText() + "'", "sn_account", "Account", batchCount == 0);
                    batchCount++;
                    if (batchCount == 100000) batchCount = 0;
                  }
                  reader.Close();
                }
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.sname,slook,Orphans");
          }

          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_terrtry"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.sname,slook,Orphans");

            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var lookUpTableFields = Database.GetAllFieldNames("slook", "sname");
            // Validation - checking for foreign keys that don't have a match in the parent
            if (lookUpTableFields.Contains("lk_type") && (lookUpTableFields.Contains("lk_code")))
            {
              // Same as the sn_cmgroup check, with sn_terrtry matched against slook rows of type
              // T.
              using (var reader = Database.GetDataReader("SELECT child.* FROM [sname] child LEFT OUTER JOIN [slook] parent on 'T' = parent.[lk_type] and child.[sn_terrtry] = parent.[lk_code] where parent.[lk_type] is null and (child.[sn_terrtry] <> '') ", "sname"))
              {
                if (reader != null)
                {
                  var batchCount = 0;
                  while (reader.Read())
                  {
                    HealthCheckerFeedback.LogTableError("sname", reader, "Referential integrity issue. No matching record can be found in 'slook' for foreign key 'T|" + reader["sn_terrtry"].ToKeyDisplayText() + "'", "sn_account", "Account", batchCount == 0);
                    batchCount++;
                    if (batchCount == 100000) batchCount = 0;
                  }
                  reader.Close();
                }
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.sname,slook,Orphans");
          }

          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_cprfl"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.sname,sprfls,Orphans");

            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var lookUpTableFields = Database.GetAllFieldNames("sprfls", "sname");
            // Validation - checking for foreign keys that don't have a match in the parent
            if (lookUpTableFields.Contains("sc_account") && (lookUpTableFields.Contains("sc_code")))
            {
              // The join only matches sprfls rows whose sc_account is the empty string, so a code
              // that exists only under a non-empty sc_account is still reported. The message shows
              // the empty part of the key as [EMPTY].
              using (var reader = Database.GetDataReader("SELECT child.* FROM [sname] child LEFT OUTER JOIN [sprfls] parent on '' = parent.[sc_account] and child.[sn_cprfl] = parent.[sc_code] where parent.[sc_account] is null and (child.[sn_cprfl] <> '') ", "sname"))
              {
                if (reader != null)
                {
                  var batchCount = 0;
                  while (reader.Read())
                  {
                    HealthCheckerFeedback.LogTableError("sname", reader, "Referential integrity issue. No matching record can be found in 'sprfls' for foreign key '[EMPTY]|" + reader["sn_cprfl"].ToKeyDisplayText() + "'", "sn_account", "Account", batchCount == 0);
                    batchCount++;
                    if (batchCount == 100000) batchCount = 0;
                  }
                  reader.Close();
                }
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.sname,sprfls,Orphans");
          }

          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_tprfl"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.sname,sterms,Orphans");

            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var lookUpTableFields = Database.GetAllFieldNames("sterms", "sname");
            // Validation - checking for foreign keys that don't have a match in the parent
            if (lookUpTableFields.Contains("sr_account") && (lookUpTableFields.Contains("sr_code")))
            {
              // Same construction as the sprfls check: only sterms rows with an empty sr_account
              // count as parents for sn_tprfl.
              using (var reader = Database.GetDataReader("SELECT child.* FROM [sname] child LEFT OUTER JOIN [sterms] parent on '' = parent.[sr_account] and child.[sn_tprfl] = parent.[sr_code] where parent.[sr_account] is null and (child.[sn_tprfl] <> '') ", "sname"))
              {
                if (reader != null)
                {
                  var batchCount = 0;
                  while (reader.Read())
                  {
                    HealthCheckerFeedback.LogTableError("sname", reader, "Referential integrity issue. No matching record can be found in 'sterms' for foreign key '[EMPTY]|" + reader["sn_tprfl"].ToKeyDisplayText() + "'", "sn_account", "Account", batchCount == 0);
                    batchCount++;
                    if (batchCount == 100000) batchCount = 0;
                  }
                  reader.Close();
                }
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.sname,sterms,Orphans");
          }

          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_custype"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.sname,slook,Orphans");

            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var lookUpTableFields = Database.GetAllFieldNames("slook", "sname");
            // Validation - checking for foreign keys that don't have a match in the parent
            if (lookUpTableFields.Contains("lk_type") && (lookUpTableFields.Contains("lk_code")))
            {
              // Same as the sn_cmgroup check, with sn_custype matched against slook rows of type
              // Y.
              using (var reader = Database.GetDataReader("SELECT child.* FROM [sname] child LEFT OUTER JOIN [slook] parent on 'Y' = parent.[lk_type] and child.[sn_custype] = parent.[lk_code] where parent.[lk_type] is null and (child.[sn_custype] <> '') ", "sname"))
              {
                if (reader != null)
                {
                  var batchCount = 0;
                  while (reader.Read())
                  {
                    HealthCheckerFeedback.LogTableError("sname", reader, "Referential integrity issue. No matching record can be found in 'slook' for foreign key 'Y|" + reader["sn_custype"].ToKeyDisplayText() + "'", "sn_account", "Account", batchCount == 0);
                    batchCount++;
                    if (batchCount == 100000) batchCount = 0;
                  }
                  reader.Close();
                }
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.sname,slook,Orphans");
          }

          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("sn_dwar"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.sname,cware,Orphans");

            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var lookUpTableFields = Database.GetAllFieldNames("cware", "sname");
            // Validation - checking for foreign keys that don't have a match in the parent
            if (lookUpTableFields.Contains("cw_code"))
            {
              // A single-column join. A non-empty sn_dwar with no equal cw_code in cware is
              // reported as an orphan.
              using (var reader = Database.GetDataReader("SELECT child.* FROM [sname] child LEFT OUTER JOIN [cware] parent on child.[sn_dwar] = parent.[cw_code] where parent.[cw_code] is null and (child.[sn_dwar] <> '') ", "sname"))
              {
                if (reader != null)
                {
                  var batchCount = 0;
                  while (reader.Read())
                  {
                    HealthCheckerFeedback.LogTableError("sname", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["sn_dwar"].ToKeyDisplayText() + "'", "sn_account", "Account", batchCount == 0);
                    batchCount++;
                    if (batchCount == 100000) batchCount = 0;
                  }
                  reader.Close();
                }
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.sname,cware,Orphans");
          }


          // Closes a timer under a key separate from the per-lookup keys used above.
          HealthCheckerFeedback.LogEndTime("DHC.Table.sname,Orphans");
        }
      }
      // Runs whether or not the table existed, pairing with LogPhaseStart at the top, so every
      // call leaves the phase closed.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
