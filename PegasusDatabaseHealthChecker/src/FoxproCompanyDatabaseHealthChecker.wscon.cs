/*
 * Checks the wscon table of a company database for bad data and reports each problem through
 * HealthCheckerFeedback as an error or a warning. It first reads the table's column names and
 * turns on only those checks whose rule is enabled and whose column exists. One forward pass of a
 * data reader then tests every record: numeric columns that cannot be read, dates that are too
 * old, required fields left empty, and amounts outside a fixed range. A second grouped query then
 * reports id values that occur more than once. Each record's pass shares the bFirstError flag and
 * a per-record list of unreadable fields, which lets later checks on that record skip them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker
    {
    /// <summary>
    /// Runs every wscon check in one call and reports results only through HealthCheckerFeedback,
    /// never by a return value or exception of its own. LogPhaseStart here is always matched by the
    /// LogPhaseEnd at the bottom, even when the table does not exist.
    /// </summary>
    private void ValidateTable_wscon()
    {
      // The phase is opened before the existence test, so a missing table still produces an empty,
      // properly closed phase in the feedback log.
      HealthCheckerFeedback.LogPhaseStart("Table wscon", "wscon", "SCON Transactions");

      // All checks sit inside this test; if wscon is absent, nothing is read and control goes
      // straight to LogPhaseEnd.
      if (Database.DoesTableExist("wscon"))
      {
        // The column list decides which checks are built below, so a column missing from a given
        // database is skipped silently rather than causing a read failure later.
        string[] arrFieldNames = Database.GetAllFieldNames("wscon");
        // Holds the columns whose values are read only to see whether the provider can convert
        // them. It is filled only when the NumericOverflow rule is enabled, so with that rule off
        // the overflow pass does nothing.
        List<string> numericFields = new List<string>();
        // Each of these blocks adds one column name, and only if the table has it. The order they
        // are added is the order they are read for every record.
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("id"))
          numericFields.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_tnier"))
          numericFields.Add("wc_tnier");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_tniee"))
          numericFields.Add("wc_tniee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_tnico"))
          numericFields.Add("wc_tnico");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_tniern"))
          numericFields.Add("wc_tniern");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_tnicoe"))
          numericFields.Add("wc_tnicoe");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_cnier"))
          numericFields.Add("wc_cnier");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_cniee"))
          numericFields.Add("wc_cniee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_cnico"))
          numericFields.Add("wc_cnico");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_cniern"))
          numericFields.Add("wc_cniern");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_cnioe"))
          numericFields.Add("wc_cnioe");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_tlee"))
          numericFields.Add("wc_tlee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_teee"))
          numericFields.Add("wc_teee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_tuee"))
          numericFields.Add("wc_tuee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_clee"))
          numericFields.Add("wc_clee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_ceee"))
          numericFields.Add("wc_ceee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_cuee"))
          numericFields.Add("wc_cuee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_tleee"))
          numericFields.Add("wc_tleee");
        if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
          if (arrFieldNames.Contains("wc_cleee"))
          numericFields.Add("wc_cleee");

        // Each entry pairs a reader ordinal with a column name. The ordinal is the column's
        // position in arrFieldNames plus one, because the query below puts recno before the
        // table's own columns. Example: if datecreated is at index 3 of arrFieldNames, its key is
        // 4.
        List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();
        // Dates are only queued for the age check when the InvalidDate rule is enabled; otherwise
        // this list stays empty and the date loop does nothing.
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate))
          if (arrFieldNames.Contains("datecreated"))
            dateTimeFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate))
          if (arrFieldNames.Contains("datemodified"))
            dateTimeFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        // Unlike the two lists above, this list is built with no rule test, so every known column
        // that exists is queued. Each rule is instead checked per field inside the switch below,
        // which means the record loop runs whenever any of these columns exists, even if every
        // rule is off.
        List<KeyValuePair<int, string>> IndexFields = new List<KeyValuePair<int, string>>();
        // The key uses the same plus-one offset as the date list, so IsDBNull and the typed
        // getters in the switch address the matching column of the reader.
        if (arrFieldNames.Contains("id"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id") + 1, "id")); // Internal Reference
        if (arrFieldNames.Contains("datecreated"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); // Date Created
        if (arrFieldNames.Contains("datemodified"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); // Date Modified
        if (arrFieldNames.Contains("state"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state") + 1, "state")); // Reconciliation State
        // The amount columns from here on are the ones given a minimum and maximum check in the
        // switch; each needs a matching case there or it is queued but never tested.
        if (arrFieldNames.Contains("wc_tnier"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_tnier") + 1, "wc_tnier")); // Amount
        if (arrFieldNames.Contains("wc_tniee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_tniee") + 1, "wc_tniee")); // Foreign Amount
        if (arrFieldNames.Contains("wc_tnico"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_tnico") + 1, "wc_tnico")); // System Amount
        if (arrFieldNames.Contains("wc_tniern"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_tniern") + 1, "wc_tniern")); // Discount Amount
        if (arrFieldNames.Contains("wc_tnicoe"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_tnicoe") + 1, "wc_tnicoe")); // Discount Amount
        if (arrFieldNames.Contains("wc_cnier"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_cnier") + 1, "wc_cnier")); // Amount Before Commission
        if (arrFieldNames.Contains("wc_cniee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_cniee") + 1, "wc_cniee")); // Foreign Amount Before Commission
        if (arrFieldNames.Contains("wc_cnico"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_cnico") + 1, "wc_cnico")); // System Amount Before Commission
        if (arrFieldNames.Contains("wc_cniern"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_cniern") + 1, "wc_cniern")); // Discount Amount
        if (arrFieldNames.Contains("wc_cnioe"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_cnioe") + 1, "wc_cnioe")); // Discount Amount
        if (arrFieldNames.Contains("wc_tlee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_tlee") + 1, "wc_tlee")); // Cash Discount Proportion
        if (arrFieldNames.Contains("wc_teee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_teee") + 1, "wc_teee")); // Cash Discount Foreign Proportion
        if (arrFieldNames.Contains("wc_tuee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_tuee") + 1, "wc_tuee")); // Cash Discount Difference
        if (arrFieldNames.Contains("wc_clee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_clee") + 1, "wc_clee")); // Home Curr AVCP Proportion
        if (arrFieldNames.Contains("wc_ceee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_ceee") + 1, "wc_ceee")); // Foreign Curr AVCP Proportion
        if (arrFieldNames.Contains("wc_cuee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_cuee") + 1, "wc_cuee")); // Curr AVCP Difference
        if (arrFieldNames.Contains("wc_tleee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_tleee") + 1, "wc_tleee")); // Cash Discount Home Effective
        if (arrFieldNames.Contains("wc_cleee"))
          IndexFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wc_cleee") + 1, "wc_cleee")); // AVCP Home Effective

        // The reader pass is skipped only when none of the three lists has anything in it. Because
        // IndexFields ignores the rules, this is in practice true whenever the table has at least
        // one of the listed columns.
        if (numericFields.Count > 0 || dateTimeFields.Count > 0 || IndexFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          // The same key string is passed to LogEndTime after the loop, so the two calls bracket
          // the whole invalid-values pass, including a pass cut short by cancellation.
          HealthCheckerFeedback.LogStartTime("DHC.Table." + "wscon" + ",Summary,Invalid values");

          // RecNo() is selected first, ahead of all table columns, which is what makes the
          // plus-one ordinals above line up. The reader is also handed to every log call so the
          // feedback layer can take record details from the current row.
          OleDbDataReader oledbReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wscon", "wscon");
          // A null reader means the query could not be run; the pass is then skipped, but the end
          // time is still logged below.
          if (oledbReader != null)
          {
            // Counts numeric field reads, not records, across the whole table; it is reset after
            // each batch message.
            int iLogntriesCount = 0;
            // Starts true and is set false after the first problem logged by the numeric, id,
            // empty-field or range checks, so true is passed only with the first of those entries.
            // The date checks pass a literal true instead and do not change it.
            bool bFirstError = true;
            // Counts completed batches of 100000 numeric reads, used only in the progress message.
            int batchCount = 0;
            // Declared outside the loop and kept only so the read in the try block has somewhere
            // to go; its value is never checked.
            string strItemValue = string.Empty;
            // Cancellation is tested before each Read, so a cancel stops the pass at the next
            // record. The reader is still closed and the end time still logged after the loop.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && oledbReader.Read())
            {
              // Rebuilt for every record, so an unreadable value affects only the checks on the
              // record it was found in.
              List<string> listFieldsInError = new List<string>(); // Check the records of fields that have value cast exceptions
              // This first pass exists to catch values the provider cannot convert. Touching each
              // queued column through the indexer is enough to force the conversion and raise the
              // exception.
              foreach (string fieldName in numericFields)
              {
                // Check fields for invalid accessed values
                try
                {
                  // The string is only a by-product; what matters is whether the indexer throws
                  // for this record's value.
                  strItemValue = oledbReader[fieldName].ToString();
                }
                catch (InvalidOperationException exc)
                {
                  // The message prefix picks the wording: a Decimal conversion failure is reported
                  // as a value too large for the field, while any other InvalidOperationException
                  // is reported with its own message.
                  if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("wscon", oledbReader, string.Format("Cannot read value from 'wscon.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fieldName), "id", "Id", bFirstError);
                  else
                    HealthCheckerFeedback.LogTableError("wscon", oledbReader, string.Format("Cannot read value from 'wscon.{0}'. Reason: {1}.", fieldName, exc.Message), "id", "Id", bFirstError);
                  // Only this catch adds the field to the list, so only an
                  // InvalidOperationException makes the range checks below skip this field for
                  // this record. A field that fails with any other exception type is still
                  // range-checked.
                  listFieldsInError.Add(fieldName);
                  bFirstError = false;
                }
                catch (Exception exc)
                {
                  // Any other exception is logged with its message, and the pass moves on to the
                  // next field instead of stopping.
                  HealthCheckerFeedback.LogTableError("wscon", oledbReader, string.Format("Cannot read value from 'wscon.{0}'. Reason: {1}.", fieldName, exc.Message), "id", "Id", bFirstError);
                  bFirstError = false;
                }
                // Counted once per numeric field read, whether or not it failed. Example: with 20
                // numeric columns, the 100000 mark is reached every 5000 records.
                iLogntriesCount++;
                 // On reaching 100000 the batch number goes up, a progress line is logged and the
                 // counter starts again from zero. This gives regular progress output on large
                 // tables without logging every record.
                 if (iLogntriesCount == 100000)
                 {
                   batchCount++;
                   HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                   iLogntriesCount = 0;
                 }
              } // End int field loop

              // Checks each queued date's year; null dates are skipped here and left to the
              // empty-value checks in the switch.
              foreach (KeyValuePair<int, string> item in dateTimeFields)
              {
                // Check dates
                if (oledbReader.IsDBNull(item.Key))
                  continue;
                // Only dates before 1899 are looked at; any later date passes. The value is read a
                // second time inside the block for the message.
                if (oledbReader.GetDateTime(item.Key).Year < 1899)
                {
                  DateTime dt = oledbReader.GetDateTime(item.Key);
                  // Splits old dates into two levels. Example: a year of 1700 is below 1753 and
                  // logged as an error, while 1800 is between 1753 and 1898 and logged as a
                  // suspect-date warning.
                  if (dt.Year < 1753)
                    HealthCheckerFeedback.LogTableError("wscon", oledbReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // A record counts as reconciled only when the table has a state column and its text
              // is exactly "2". A null state converts to an empty string and so counts as not
              // reconciled. For reconciled records, the empty-field checks below log warnings
              // instead of errors.
              bool bRecordIsReconciled = arrFieldNames.Contains("state") && oledbReader["state"].ToString() == "2";
              // Runs every known column present in the table through the switch. Each case tests
              // its own rule first, so a disabled rule makes that case do nothing.
              foreach (KeyValuePair<int, string> item in IndexFields)
              {
                // Skips a column whose value already failed to convert in the numeric pass for
                // this record, so the range checks do not try to read the same value again.
                if (listFieldsInError.Contains(item.Value))
                  continue;
                // Each name maps to one case. A name added to IndexFields without a case here
                // falls through the switch untouched.
                switch (item.Value)
                {
                  case "id": // Check for internal reference
                    // Empty-value checks for id, dates and state all run only under the
                    // ZeroInvalid rule.
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroInvalid))
                    {
                      // By C# precedence the && binds first, so a null id is always flagged, but
                      // an id of zero is flagged only when this is not a pre-migration check.
                      // Example: pre-migration with id 0 is not flagged; id null is flagged either
                      // way.
                      if (oledbReader.IsDBNull(item.Key) || oledbReader.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck)
                      {
                        // Same message either way; reconciliation only lowers the level from error
                        // to warning.
                        if (bRecordIsReconciled)
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, "Field 'wscon.id' value is empty but should have a value", "id", "Id", bFirstError);
                        else
                          HealthCheckerFeedback.LogTableError("wscon", oledbReader, "Field 'wscon.id' value is empty but should have a value", "id", "Id", bFirstError);
                        bFirstError = false;
                      }
                    }
                    break;
                  // Empty dates, meaning null or equal to VariantBlankDate, are reported with the
                  // same reconciled-or-not choice of level as the id check.
                  case "datecreated": // Check for invalid date created
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroInvalid))
                    {
                      // Comparing with VariantBlankDate lets a stored blank date count as empty
                      // even though it is not a database null.
                      if (oledbReader.IsDBNull(item.Key) || oledbReader.GetDateTime(item.Key) == VariantBlankDate)
                      {
                        if (bRecordIsReconciled)
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, "Field 'wscon.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                        else
                          HealthCheckerFeedback.LogTableError("wscon", oledbReader, "Field 'wscon.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                        bFirstError = false;
                      }
                    }
                    break;
                  // Handled the same way as datecreated, but for the modified date.
                  case "datemodified": // Check for invalid date modified
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroInvalid))
                    {
                      if (oledbReader.IsDBNull(item.Key) || oledbReader.GetDateTime(item.Key) == VariantBlankDate)
                      {
                        if (bRecordIsReconciled)
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, "Field 'wscon.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                        else
                          HealthCheckerFeedback.LogTableError("wscon", oledbReader, "Field 'wscon.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                        bFirstError = false;
                      }
                    }
                    break;
                  // A state of zero or null is reported as empty. Such a record is never
                  // reconciled by the test above, so in practice this case logs an error rather
                  // than a warning.
                  case "state": // Check for invalid reconciliation state
                    if (DoCheckRule(HealthCheckerRuleTypes.ZeroInvalid))
                    {
                      // GetInt16Safe reads the state as a small integer here, while the reconciled
                      // test above compares its text with "2".
                      if (oledbReader.IsDBNull(item.Key) || oledbReader.GetInt16Safe(item.Key) == 0)
                      {
                        if (bRecordIsReconciled)
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, "Field 'wscon.state' value is empty but should have a value", "id", "Id", bFirstError);
                        else
                          HealthCheckerFeedback.LogTableError("wscon", oledbReader, "Field 'wscon.state' value is empty but should have a value", "id", "Id", bFirstError);
                        bFirstError = false;
                      }
                    }
                    break;
                // From here to the end of the switch, every case runs the same two range checks on
                // its own column, each logging only a warning, never an error.
                case "wc_tnier": // Check for invalid amount
                    // The minimum and maximum checks are under separate rules, so either can run
                    // without the other.
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      // Null amounts are not range-checked; they pass both tests.
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        // The lower bound written into the message; it must be kept equal to this
                        // value if either is changed.
                        decimal dCheckValue = -999999999;
                        // A zero value skips the comparison, so only non-zero values are compared
                        // against the bound through FieldValueIsLess. Example: -1500000000 is
                        // below -999999999 and logs a warning, while 0 never does.
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tnier' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    // The upper test repeats the null guard and reads the value again,
                    // independently of the lower test.
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        // This literal does not fit in an int, so C# types it as a long and it
                        // converts to decimal without loss.
                        decimal dCheckValue = 9999999999;
                        // Example: 12000000000 is above 9999999999 and logs a warning, and
                        // 9999999999 itself is not above it and passes. The bounds are not
                        // symmetric: the lower is -999999999, which has one digit fewer than the
                        // upper.
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tnier' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    break;
                // Same lower and upper bounds and warning level as the case above; only the column
                // name in the message differs.
                case "wc_tniee": // Check for invalid foreign amount
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tniee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tniee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Range-checked the same way as wc_tnier, with identical bounds.
                case "wc_tnico": // Check for invalid system amount
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tnico' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tnico' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks; a null or zero value passes both.
                case "wc_tniern": // Check for invalid discount amount
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tniern' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tniern' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks as the cases above, keyed to this column.
                case "wc_tnicoe": // Check for invalid discount amount
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tnicoe' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tnicoe' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks. Reaching here requires that this record's value was
                // readable, because failed reads were skipped before the switch.
                case "wc_cnier": // Check for invalid amount before commission
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cnier' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cnier' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks with the shared bounds.
                case "wc_cniee": // Check for invalid foreign amount before commission
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cniee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cniee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks with the shared bounds.
                case "wc_cnico": // Check for invalid system amount before commission
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cnico' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cnico' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                break;
              // Same pair of range checks with the shared bounds.
              case "wc_cniern": // Check for invalid amount before commission
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cniern' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cniern' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks with the shared bounds.
                case "wc_cnioe": // Check for invalid discount amount
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cnioe' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cnioe' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                break;
                // This proportion column uses the same bounds as the amount columns, so only
                // values beyond about a billion below zero or ten billion above it are flagged.
                case "wc_tlee": // Check for invalid Cash Discount Proportion
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tlee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tlee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks with the shared bounds.
                case "wc_teee": // Check for invalid Cash Discount Foreign Proportion
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_teee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_teee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                break;
                // Same pair of range checks with the shared bounds.
                case "wc_tuee": // Check for invalid Cash Discount Difference
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tuee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tuee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks, keyed to wc_clee in both messages.
                case "wc_clee": // Check for invalid Cash Discount Foreign Proportion
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_clee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_clee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks, keyed to wc_ceee in both messages.
                case "wc_ceee": // Check for invalid Cash Discount Foreign Proportion
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_ceee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_ceee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks, keyed to wc_cuee in both messages.
                case "wc_cuee": // Check for invalid Cash Discount Foreign Difference
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cuee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cuee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Same pair of range checks, keyed to wc_tleee in both messages.
                case "wc_tleee": // Check for invalid Cash Discount Home Effective
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tleee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_tleee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                  break;
                // Last case of the switch; same pair of range checks, keyed to wc_cleee.
                case "wc_cleee": // Check for invalid Cash Discount Foreign Difference
                    if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = -999999999;
                        if (dField != 0 && oledbReader.FieldValueIsLess(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cleee' value '{0}' is less than the expected minimum value '-999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                    {
                      if (!oledbReader.IsDBNull(item.Key))
                      {
                        decimal dField = oledbReader.GetDecimalSafe(item.Key);
                        decimal dCheckValue = 9999999999;
                        if (dField != 0 && oledbReader.FieldValueIsGreater(item.Key, dCheckValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("wscon", oledbReader, string.Format("Field 'wscon.wc_cleee' value '{0}' is greater than the expected maximum value '9999999999' for this field", dField), "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                    }
                    break;
                }
              } // End index field loop
            } // End while
            // Closed after the loop ends normally or by cancellation, releasing the table before
            // the duplicates query opens a second reader on it.
            oledbReader.Close();
            oledbReader = null;
          } // End null check
          // Closes the timing opened before the reader; it runs even when the reader was null.
          HealthCheckerFeedback.LogEndTime("DHC.Table." + "wscon" + ",Summary,Invalid values");
        } // End check

        // Check for duplicates
        if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
        {
          // Timed separately from the invalid-values pass, so the two phases show up as distinct
          // entries.
          HealthCheckerFeedback.LogStartTime("DHC.Table." + "wscon" + ",Summary,Duplicates");
          // The duplicate query is skipped when the run has been cancelled, when this is a
          // pre-migration check, or when the table has no id column. The start and end times are
          // logged in every one of these cases.
          if (!HealthCheckerFeedback.Result.ProcessCancelled &&
              !IsPreMigrationHealthCheck &&
              arrFieldNames.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Each row returned is one id value that appears more than once, together with its
            // count, so a value stored three times is reported once, not three times.
            OleDbDataReader oledbReaderDupes = Database.GetDataReader("SELECT id, count(*) FROM wscon GROUP BY id HAVING count(*) > 1", "wscon");
            // As with the first reader, a null result skips this pass without an error.
            if (oledbReaderDupes != null)
            {
              // Controls which duplicate entries are logged as first: true for the first row and
              // again after each 100000 rows.
              int iLogntriesCountDupes = 0;
              // Unlike the record loop, this loop does not test for cancellation between rows.
              while (oledbReaderDupes.Read())
              {
                // The duplicated value is taken from the grouped row through GetExpression. All
                // such rows are logged as errors, whether or not the records are reconciled.
                HealthCheckerFeedback.LogTableError("wscon", oledbReaderDupes, "Duplicate values '" + oledbReaderDupes.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iLogntriesCountDupes == 0);
                iLogntriesCountDupes++;
                // The reset makes the next row pass true again as its first-entry flag, so the
                // first-entry marker repeats every 100000 duplicate rows.
                if (iLogntriesCountDupes == 100000)
                  iLogntriesCountDupes = 0;
              }
              // Closing here frees the second reader before the phase is ended.
              oledbReaderDupes.Close();
              oledbReaderDupes = null;
            }
          }
          // Pairs with the duplicates LogStartTime and runs even when the query was skipped.
          HealthCheckerFeedback.LogEndTime("DHC.Table." + "wscon" + ",Summary,Duplicates");
        }
      }
      // Always reached, whatever branches were taken, which closes the phase opened at the top.
      HealthCheckerFeedback.LogPhaseEnd();
    }
    }
}
