/*
 * Runs record-level integrity checks on two Foxpro company tables, dmxsory and dname, and reports
 * each problem through HealthCheckerFeedback as a table error or warning. Each method opens a
 * logging phase, confirms the table exists, reads its field names and builds lists of the fields
 * that each rule applies to. A single reader pass over every record then tests null-integer reads,
 * very old dates and empty values, and for dname it also tests the check1 range. A grouped query
 * then finds repeated id values. DoCheckRule switches rules on and off, and
 * IsPreMigrationHealthCheck relaxes the zero-id test and skips the duplicate search.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    #region Validate Tables

    /// <summary>
    /// Validates dmxsory. If the table is missing, only the phase start and end entries are logged.
    /// Otherwise the invalid-values pass and then the duplicate-id search run, each timed under its
    /// own summary key.
    /// </summary>
    private void ValidateTable_dmxsory()
    {
      // Opened here and closed by LogPhaseEnd at the end of the method, so every problem logged
      // below falls inside this phase whether or not the table exists.
      HealthCheckerFeedback.LogPhaseStart("Table dmxsory", "dmxsory", "Helpdesk Accessories");

      if (Database.DoesTableExist("dmxsory") == true)
      {
        // The field names are read once and reused for three things: building the rule lists,
        // deciding whether state can be read for each row, and gating the duplicate search. A
        // field missing from the table is never checked.
        string[] tableFieldNames = Database.GetAllFieldNames("dmxsory");

        // Used for Rule 'NullInteger'
        List<String> nullIntegerCheckFields = new List<string>();
        // Only id is tested for this rule. The list stays empty when the rule is off, so the
        // per-row loop does nothing for it.
        if (DoCheckRule(HealthCheckerRuleTypes.NullInteger) && tableFieldNames.Contains("id")) nullIntegerCheckFields.Add("id");

        // Used for Rule 'BadDate'
        List<KeyValuePair<Int32, String>> badDateCheckFields = new List<KeyValuePair<int, string>>();
        // The key is the reader column ordinal. The SELECT below puts recno first, so each field's
        // position in tableFieldNames is shifted by one. For example, if datecreated is the third
        // name (index 2), it is read from reader column 3.
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFieldNames.Contains("datecreated")) badDateCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFieldNames.Contains("datemodified")) badDateCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

        // Used for Rule 'EmptyField'
        List<KeyValuePair<Int32, String>> emptyFieldCheckFields = new List<KeyValuePair<int, string>>();
        // Unlike the other lists, these entries are added whether or not the EmptyField rule is
        // on. The rule is tested per row inside the loop, so the read pass still runs whenever any
        // of these fields exists.
        if (tableFieldNames.Contains("id")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
        if (tableFieldNames.Contains("datecreated")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (tableFieldNames.Contains("datemodified")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (tableFieldNames.Contains("state")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));

        // The read pass is skipped only when all three lists are empty.
        if (nullIntegerCheckFields.Count > 0 || badDateCheckFields.Count > 0 || emptyFieldCheckFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

          // The start and end times logged under this key bracket the read pass. The end time is
          // logged even when the reader could not be opened or the run was cancelled.
          HealthCheckerFeedback.LogStartTime("DHC.Table.dmxsory,Summary,Invalid values");

          // All the checks need to be performed on each data row of the table
          // so a single pass of the table will suffice.

          OleDbDataReader tableDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmxsory", "dmxsory");

          // A null reader means the query returned nothing to read. No rows are checked, but the
          // end time below is still logged.
          if (tableDataReader != null)
          {
            // Starts true and becomes false after the first read failure or empty-value problem,
            // so only that first call passes true. It is not reset between rows.
            bool firstFieldError = true;
            int rowCount = 0;
            Int32 batchNumber = 0;
            string fieldValue = String.Empty; // Used by exception handler

            // Cancellation is tested before each Read, so a cancel stops the pass at the next
            // record and control falls through to closing the reader.
            while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (tableDataReader.Read() == true))
            {
              // Stores all the fields that have experienced an error, so that
              // no further tests are performed upon them.
              List<string> errorFields = new List<string>();

              // All (incorrectly) NULL integer check fields as found in Foxpro databases.
              foreach (string fieldName in nullIntegerCheckFields)
              {
                // Converting the value to text makes the provider decode the stored number. A
                // value it cannot decode makes the read throw, and that throw is what this rule
                // reports.
                try
                {
                  fieldValue = tableDataReader[fieldName].ToString();
                }
                catch (System.InvalidOperationException ioException)
                {

                  // The provider's message is matched by its opening words to pick the explanation
                  // that the stored value is too large. Any other InvalidOperationException is
                  // reported with its own message.
                  if (ioException.Message.StartsWith("The provider could not determine the Decimal value"))
                  {
                    HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Cannot read value from 'dmxsory." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstFieldError);
                  }
                  else
                  {
                    HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Cannot read value from 'dmxsory." + fieldName + "'. Reason: " + ioException.Message + ".", "id", "Id", firstFieldError);
                  }

                  // Record the fact that this field cannot be tested further
                  errorFields.Add(fieldName);
                  // errorFields is rebuilt for each record, so a field that failed here is skipped
                  // by the empty-value loop only for this row.
                  firstFieldError = false;
                }
                catch (Exception exception)
                {
                  // Other failures are logged with their message but not added to errorFields, so
                  // the empty-value checks still read the field in this row.
                  HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Cannot read value from 'dmxsory." + fieldName + "'. Reason: " + exception.Message + ".", "id", "Id", firstFieldError);
                  firstFieldError = false;
                }

                // Each time this counter reaches 100000, a progress message with a rising batch
                // number is logged and the counter restarts at zero.
                rowCount++;
                if (rowCount == 100000)
                {
                  batchNumber++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                  rowCount = 0;
                }
              }

              // Too early bad dates
              foreach (KeyValuePair<Int32, string> fieldNameAndPosition in badDateCheckFields)
              {
                // A null date is not treated as a bad date. Null values are left to the
                // empty-value checks.
                if (!tableDataReader.IsDBNull(fieldNameAndPosition.Key))
                {
                  // Foxpro table
                  if (tableDataReader.GetDateTime(fieldNameAndPosition.Key).Year < 1899)
                  {
                    DateTime suspectDate = tableDataReader.GetDateTime(fieldNameAndPosition.Key);

                    // Any date before 1899 is flagged. A year below 1753 is logged as an error,
                    // and a year from 1753 to 1898 as a warning. For example, a date in 1700 gives
                    // an error and a date in 1850 gives a warning.
                    if (suspectDate.Year < 1753)
                    {
                      HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Invalid date '" + suspectDate.ToString("dd/MM/yyyy") + "' in field '" + fieldNameAndPosition.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    }
                    else
                    {
                      HealthCheckerFeedback.LogTableWarning("dmxsory", tableDataReader, "Suspect date '" + suspectDate.ToString("dd/MM/yyyy") + "' in field '" + fieldNameAndPosition.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                    }
                  }
                }
              }

              // Empty key fields (could mean we have a problem)
              bool stateIsDeleted = (tableFieldNames.Contains("state") && (tableDataReader["state"].ToString() == "2"));
              // stateIsDeleted, computed just above, is true when the state text is "2". In that
              // case every empty-value problem in this row is logged as a warning instead of an
              // error. A table without a state field never takes that path.
              foreach (KeyValuePair<Int32, string> fieldNameAndPosition in emptyFieldCheckFields)
              {
                // Skip fields that we already know will cause errors
                if (errorFields.Contains(fieldNameAndPosition.Value)) continue;

                // Each entry is matched by name to choose its emptiness test. The rule switch is
                // checked inside each branch, so with EmptyField off the loop only walks the list.
                if (fieldNameAndPosition.Value == "id")
                {
                  if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                  {
                    // A null id is always reported. A zero id is reported only outside a
                    // pre-migration check. For example, id 0 is flagged in a normal run but passes
                    // when IsPreMigrationHealthCheck is true.
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) || (tableDataReader.GetDecimalSafe(fieldNameAndPosition.Key) == 0 && !IsPreMigrationHealthCheck))
                    {
                      // A row whose state marks it as deleted gets a warning, and any other row
                      // gets an error. The branches below follow the same pattern.
                      if (stateIsDeleted)
                        HealthCheckerFeedback.LogTableWarning("dmxsory", tableDataReader, "Field 'dmxsory.id' value is empty but should have a value", "id", "Id", firstFieldError);
                      else
                        HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Field 'dmxsory.id' value is empty but should have a value", "id", "Id", firstFieldError);

                      firstFieldError = false;
                    }
                  }
                }

                else if (fieldNameAndPosition.Value == "datecreated")
                {
                  if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                  {
                    // A date counts as empty when it is null or equal to the class's
                    // VariantBlankDate value.
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) || tableDataReader.GetDateTime(fieldNameAndPosition.Key) == VariantBlankDate)
                    {
                      if (stateIsDeleted)
                        HealthCheckerFeedback.LogTableWarning("dmxsory", tableDataReader, "Field 'dmxsory.datecreated' value is empty but should have a value", "id", "Id", firstFieldError);
                      else
                        HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Field 'dmxsory.datecreated' value is empty but should have a value", "id", "Id", firstFieldError);

                      firstFieldError = false;
                    }
                  }
                }

                else if (fieldNameAndPosition.Value == "datemodified")
                {
                  if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                  {
                    // Same test as datecreated, applied to the modification date.
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) || tableDataReader.GetDateTime(fieldNameAndPosition.Key) == VariantBlankDate)
                    {
                      if (stateIsDeleted)
                        HealthCheckerFeedback.LogTableWarning("dmxsory", tableDataReader, "Field 'dmxsory.datemodified' value is empty but should have a value", "id", "Id", firstFieldError);
                      else
                        HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Field 'dmxsory.datemodified' value is empty but should have a value", "id", "Id", firstFieldError);

                      firstFieldError = false;
                    }
                  }
                }

                else if (fieldNameAndPosition.Value == "state")
                {
                  if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                  {
                    // State counts as empty when it is null or GetInt16Safe reads it as zero. A
                    // null state never has the text "2", so that case is logged as an error.
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) || tableDataReader.GetInt16Safe(fieldNameAndPosition.Key) == 0)
                    {
                      if (stateIsDeleted)
                        HealthCheckerFeedback.LogTableWarning("dmxsory", tableDataReader, "Field 'dmxsory.state' value is empty but should have a value", "id", "Id", firstFieldError);
                      else
                        HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Field 'dmxsory.state' value is empty but should have a value", "id", "Id", firstFieldError);

                      firstFieldError = false;
                    }
                  }
                }
              }
            }

            // The reader is closed here whether the loop ended after the last record or on
            // cancellation.
            tableDataReader.Close();
            tableDataReader = null;
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.dmxsory,Summary,Invalid values");
        }

        // Check for duplicate key fields in the table
        if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyField))
        {
          // Timed separately from the invalid-values pass. The start and end entries are logged
          // even when the search itself is skipped.
          HealthCheckerFeedback.LogStartTime("DHC.Table.dmxsory,Summary,Duplicates");

          // Cancellation is checked once, before the search starts. The duplicate loop below does
          // not test it again.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false)
          {
            // Only process unique key fields
            if (IsPreMigrationHealthCheck == false && tableFieldNames.Contains("id"))
            {
              HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

              // Grouping by id with HAVING count(*) > 1 returns one row for each id value that
              // appears more than once, so a table with unique ids yields no rows. For example,
              // three records that share one id give a single row and one error.
              OleDbDataReader tableDataReader = Database.GetDataReader("SELECT id, count(*) FROM dmxsory GROUP BY id HAVING count(*) > 1", "dmxsory");

              if (tableDataReader != null)
              {
                int rowCount = 0;
                while (tableDataReader.Read() == true)
                {
                  // The last argument is true for the first duplicate, and again each time
                  // rowCount wraps back to zero after 100000 rows.
                  HealthCheckerFeedback.LogTableError("dmxsory", tableDataReader, "Duplicate values '" + tableDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                  rowCount++;
                  if (rowCount == 100000) rowCount = 0;
                }

                tableDataReader.Close();
                tableDataReader = null;
              }
            }
          }

          // Logged whether or not the search ran, which keeps the start and end entries paired.
          HealthCheckerFeedback.LogEndTime("DHC.Table.dmxsory,Summary,Duplicates");
        }
      }
      // Closes the phase opened at the start of the method, including when dmxsory does not exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }

    /// <summary>
    /// Validates dname in the same two stages as dmxsory, with check1 added to the null-integer and
    /// empty-value lists. In the per-row loop, check1 gets range checks instead of an emptiness
    /// test.
    /// </summary>
    private void ValidateTable_dname()
    {
      // Opens the dname phase. LogPhaseEnd at the end of the method closes it on every path.
      HealthCheckerFeedback.LogPhaseStart("Table dname", "dname", "Individuals");

      if (Database.DoesTableExist("dname") == true)
      {
        string[] tableFieldNames = Database.GetAllFieldNames("dname");

        // Used for Rule 'NullInteger'
        List<String> nullIntegerCheckFields = new List<string>();
        // Both id and check1 are read as a test of the stored number. Each read adds one to the
        // progress counter below.
        if (DoCheckRule(HealthCheckerRuleTypes.NullInteger) && tableFieldNames.Contains("id")) nullIntegerCheckFields.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.NullInteger) && tableFieldNames.Contains("check1")) nullIntegerCheckFields.Add("check1");

        // Used for Rule 'BadDate'
        List<KeyValuePair<Int32, String>> badDateCheckFields = new List<KeyValuePair<int, string>>();
        // The ordinal is again the field index plus one, because recno is the first column of the
        // SELECT.
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFieldNames.Contains("datecreated")) badDateCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.BadDate) && tableFieldNames.Contains("datemodified")) badDateCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

        // Used for Rule 'EmptyField'
        List<KeyValuePair<Int32, String>> emptyFieldCheckFields = new List<KeyValuePair<int, string>>();
        if (tableFieldNames.Contains("id")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
        if (tableFieldNames.Contains("datecreated")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (tableFieldNames.Contains("datemodified")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (tableFieldNames.Contains("state")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
        // Entries are visited in the order added, so problems for one row are reported id first
        // and check1 last.
        if (tableFieldNames.Contains("check1")) emptyFieldCheckFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("check1") + 1, "check1"));

        if (nullIntegerCheckFields.Count > 0 || badDateCheckFields.Count > 0 || emptyFieldCheckFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

          HealthCheckerFeedback.LogStartTime("DHC.Table.dname,Summary,Invalid values");

          // All the checks need to be performed on each data row of the table
          // so a single pass of the table will suffice.
          OleDbDataReader tableDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dname", "dname");

          // With no reader, the row checks are skipped but the end time is still logged.
          if (tableDataReader != null)
          {
            int rowCount = 0;
            // Becomes false after the first reported read failure, empty value or check1 range
            // error, and stays false for the rest of the pass.
            bool firstFieldError = true;
            int batchNumber = 0;
            string fieldValue = string.Empty; // Used by exception handler

            // The pass stops at the next record once the feedback result is marked cancelled.
            while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (tableDataReader.Read() == true))
            {
              // Stores all the fields that have experienced an error, so that
              // no further tests are performed upon them.
              List<string> errorFields = new List<string>();

              // All (incorrectly) NULL integer check fields as found in Foxpro databases.
              foreach (string fieldName in nullIntegerCheckFields)
              {
                try
                {
                  // An undecodable id or check1 value throws here, and the catch blocks below
                  // report it.
                  fieldValue = tableDataReader[fieldName].ToString();
                }
                catch (System.InvalidOperationException ioException)
                {

                  // The opening words of the provider's message select the too-large explanation.
                  // Other messages are passed through as they are.
                  if (ioException.Message.StartsWith("The provider could not determine the Decimal value"))
                  {
                    HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Cannot read value from 'dname." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstFieldError);
                  }
                  else
                  {
                    HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Cannot read value from 'dname." + fieldName + "'. Reason: " + ioException.Message + ".", "id", "Id", firstFieldError);
                  }

                  // Record the fact that this field cannot be tested further
                  errorFields.Add(fieldName);
                  // Because errorFields is rebuilt per record, the skip in the empty-value loop
                  // applies to this row only.
                  firstFieldError = false;
                }
                catch (Exception exception)
                {
                  HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Cannot read value from 'dname." + fieldName + "'. Reason: " + exception.Message + ".", "id", "Id", firstFieldError);
                  firstFieldError = false;
                }

                rowCount++;
                // Progress is reported in blocks of 100000 reads, and the counter restarts after
                // each message.
                if (rowCount == 100000)
                {
                  batchNumber++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                  rowCount = 0;
                }
              }

              // Too early bad dates
              foreach (KeyValuePair<Int32, string> fieldNameAndPosition in badDateCheckFields)
              {
                if (!tableDataReader.IsDBNull(fieldNameAndPosition.Key))
                {
                  // Foxpro table
                  if (tableDataReader.GetDateTime(fieldNameAndPosition.Key).Year < 1899)
                  {
                    DateTime suspectDate = tableDataReader.GetDateTime(fieldNameAndPosition.Key);

                    // Years 1753 to 1898 give a warning and earlier years give an error. For
                    // example, a date in 1600 is logged as an error.
                    if (suspectDate.Year < 1753)
                    {
                      HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Invalid date '" + suspectDate.ToString("dd/MM/yyyy") + "' in field '" + fieldNameAndPosition.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    }
                    else
                    {
                      HealthCheckerFeedback.LogTableWarning("dname", tableDataReader, "Suspect date '" + suspectDate.ToString("dd/MM/yyyy") + "' in field '" + fieldNameAndPosition.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                    }
                  }
                }
              }

              // Empty key fields (could mean we have a problem)
              bool stateIsDeleted = (tableFieldNames.Contains("state") && (tableDataReader["state"].ToString() == "2"));
              // A field listed in errorFields is skipped here, so a check1 value that could not be
              // read is not range-checked in the same row.
              foreach (KeyValuePair<Int32, string> fieldNameAndPosition in emptyFieldCheckFields)
              {
                // Skip fields that we already know will cause errors
                if (errorFields.Contains(fieldNameAndPosition.Value)) continue;

                if (fieldNameAndPosition.Value == "id")
                {
                  if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                  {
                    // In a pre-migration check, only a null id counts as empty. Otherwise a zero
                    // id is also reported.
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) || (tableDataReader.GetDecimalSafe(fieldNameAndPosition.Key) == 0 && !IsPreMigrationHealthCheck))
                    {
                      if (stateIsDeleted)
                        HealthCheckerFeedback.LogTableWarning("dname", tableDataReader, "Field 'dname.id' value is empty but should have a value", "id", "Id", firstFieldError);
                      else
                        HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Field 'dname.id' value is empty but should have a value", "id", "Id", firstFieldError);

                      firstFieldError = false;
                    }
                  }
                }

                else if (fieldNameAndPosition.Value == "datecreated")
                {
                  if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                  {
                    // A null creation date, or one equal to VariantBlankDate, is reported, as a
                    // warning when the row's state text is "2".
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) || tableDataReader.GetDateTime(fieldNameAndPosition.Key) == VariantBlankDate)
                    {
                      if (stateIsDeleted)
                        HealthCheckerFeedback.LogTableWarning("dname", tableDataReader, "Field 'dname.datecreated' value is empty but should have a value", "id", "Id", firstFieldError);
                      else
                        HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Field 'dname.datecreated' value is empty but should have a value", "id", "Id", firstFieldError);

                      firstFieldError = false;
                    }
                  }
                }

                else if (fieldNameAndPosition.Value == "datemodified")
                {
                  if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                  {
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) || tableDataReader.GetDateTime(fieldNameAndPosition.Key) == VariantBlankDate)
                    {
                      if (stateIsDeleted)
                        HealthCheckerFeedback.LogTableWarning("dname", tableDataReader, "Field 'dname.datemodified' value is empty but should have a value", "id", "Id", firstFieldError);
                      else
                        HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Field 'dname.datemodified' value is empty but should have a value", "id", "Id", firstFieldError);

                      firstFieldError = false;
                    }
                  }
                }

                else if (fieldNameAndPosition.Value == "state")
                {
                  if (DoCheckRule(HealthCheckerRuleTypes.EmptyField))
                  {
                    // State is reported when null or read as zero.
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) || tableDataReader.GetInt16Safe(fieldNameAndPosition.Key) == 0)
                    {
                      if (stateIsDeleted)
                        HealthCheckerFeedback.LogTableWarning("dname", tableDataReader, "Field 'dname.state' value is empty but should have a value", "id", "Id", firstFieldError);
                      else
                        HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Field 'dname.state' value is empty but should have a value", "id", "Id", firstFieldError);

                      firstFieldError = false;
                    }
                  }
                }

                else if (fieldNameAndPosition.Value == "check1")
                {
                  // check1 has no emptiness test. A null value is skipped, and a non-null value is
                  // checked against each limit independently, each under its own rule switch.
                  if (DoCheckRule(HealthCheckerRuleTypes.NegativeNumberMoreThanAllowedMinValue))
                  {
                    if (tableDataReader.IsDBNull(fieldNameAndPosition.Key) == false)
                    {
                      decimal minCheckValue = tableDataReader.GetDecimalSafe(fieldNameAndPosition.Key);
                      decimal fieldMinValue = new decimal(-9999);
                      // A zero value is never flagged. The limit is compared with FieldValueIsLess
                      // on the column, and the decoded decimal is shown in the message. For
                      // example, -12000 is below -9999 and is reported.
                      if ((minCheckValue != 0) && tableDataReader.FieldValueIsLess(fieldNameAndPosition.Key, fieldMinValue))
                      {
                        HealthCheckerFeedback.LogTableError("dname", tableDataReader, string.Format("Field 'dname.check1' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", minCheckValue), "id", "Id", firstFieldError);
                        firstFieldError = false;
                      }
                    }
                  }

                  // Field value is greater than the input mask allows
                  if (DoCheckRule(HealthCheckerRuleTypes.PositiveNumberMoreThanAllowedMaxValueCheckOne))
                  {
                    if (!tableDataReader.IsDBNull(fieldNameAndPosition.Key))
                    {
                      decimal maxCheckValue = tableDataReader.GetDecimalSafe(fieldNameAndPosition.Key);
                      decimal fieldMaxValue = new decimal(99999);
                      // The upper limit is 99999. For example, a check1 value of 100000 is
                      // reported, but 99999 is not. Zero is skipped as for the lower limit.
                      if ((maxCheckValue != 0) && tableDataReader.FieldValueIsGreater(fieldNameAndPosition.Key, fieldMaxValue))
                      {
                        HealthCheckerFeedback.LogTableError("dname", tableDataReader, string.Format("Field 'dname.check1' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", maxCheckValue), "id", "Id", firstFieldError);
                        firstFieldError = false;
                      }
                    }
                  }
                }
              }
            }

            // The reader is closed after the last record or after cancellation.
            tableDataReader.Close();
            tableDataReader = null;
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.dname,Summary,Invalid values");
        }

        // Check for duplicate key fields in the table
        if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyField))
        {
          // The duplicate search is timed under its own key. Its end entry is logged even if the
          // search is skipped.
          HealthCheckerFeedback.LogStartTime("DHC.Table.dname,Summary,Duplicates");

          if (HealthCheckerFeedback.Result.ProcessCancelled == false)
          {
            // Only process unique key fields
            if (IsPreMigrationHealthCheck == false && tableFieldNames.Contains("id"))
            {
              HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

              // One row is returned for each id value found more than once.
              OleDbDataReader tableDataReader = Database.GetDataReader("SELECT id, count(*) FROM dname GROUP BY id HAVING count(*) > 1", "dname");

              if (tableDataReader != null)
              {
                int rowCount = 0;
                while (tableDataReader.Read() == true)
                {
                  // true is passed for the first duplicate and after each wrap of rowCount at
                  // 100000.
                  HealthCheckerFeedback.LogTableError("dname", tableDataReader, "Duplicate values '" + tableDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                  rowCount++;
                  if (rowCount == 100000) rowCount = 0;
                }

                tableDataReader.Close();
                tableDataReader = null;
              }
            }
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.dname,Summary,Duplicates");
        }
      }
      // Ends the dname phase, including when the table does not exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }
    #endregion
  }

}
