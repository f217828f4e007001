/*
 * Checks the wpnsc table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. ValidateTable_wpnsc reads the table's field names and builds three lists
 * from the fields that exist: fields to probe for unreadable values, date fields to test for very
 * old dates, and fields with their own rules. One reader pass over all rows applies these lists in
 * that order. Each row keeps a list of unreadable fields, and the later checks skip those fields.
 * Two grouped queries then report repeated wps_code and id values. DoCheckRule switches most
 * checks on or off, and the scan stops early when the feedback result reports cancellation.
 */
#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Security;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

// Can reference items from either for these namespaces providing the relevant library has been added

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        #region Private Methods

        /// <summary>
        /// Runs every check for wpnsc as one logged phase and returns nothing. All findings go to
        /// HealthCheckerFeedback as errors or warnings tied to the current reader row. The phase
        /// start at the top and the phase end at the bottom run whether or not the table exists. If
        /// the table is missing, the phase is opened and closed with no checks in between. Most
        /// messages identify the row by wps_code. The date checks and the id duplicate check
        /// identify it by id.
        /// </summary>
        private void ValidateTable_wpnsc()
        {
            // The first argument is the phase label, the second the table name and the third a
            // display title. The matching LogPhaseEnd sits at the very end of the method, outside
            // the table-exists test, so the pair always stays balanced.
            HealthCheckerFeedback.LogPhaseStart("Table wpnsc", "wpnsc", "Pay. Pension Schemes");

            // ***** Table wpnsc *****

            if (Database.DoesTableExist("wpnsc"))
            {
                // check all fields of the table match the specifications

                #region Validate fields against database

                // ensure we have the correct fields
                string[] tableColumnNames = Database.GetAllFieldNames("wpnsc", "");

                // Each field in this list is read once per row only to catch read failures before
                // any rule looks at it. A field is added only if it exists in tableColumnNames, so
                // the by-name read below never asks for a column the table lacks. With the
                // EmptyExceptions rule off, the list stays empty and the probe loop does nothing
                // for every row.
                List<string> emptyExceptionFields = new List<string>();
                // The rule is tested again for each field, but the answer does not change within
                // the method. The list therefore receives every present field below or none of
                // them. id is probed here and also checked for emptiness in the switch further
                // down.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("id")) emptyExceptionFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_type")) emptyExceptionFields.Add("wps_type");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_ermin")) emptyExceptionFields.Add("wps_ermin");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_eemin")) emptyExceptionFields.Add("wps_eemin");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_ereem")) emptyExceptionFields.Add("wps_ereem");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_ermax")) emptyExceptionFields.Add("wps_ermax");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_eemax")) emptyExceptionFields.Add("wps_eemax");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_erper")) emptyExceptionFields.Add("wps_erper");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_erdct")) emptyExceptionFields.Add("wps_erdct");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_eeper")) emptyExceptionFields.Add("wps_eeper");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_eedct")) emptyExceptionFields.Add("wps_eedct");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_errst")) emptyExceptionFields.Add("wps_errst");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_erlel")) emptyExceptionFields.Add("wps_erlel");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_eruel")) emptyExceptionFields.Add("wps_eruel");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_eerst")) emptyExceptionFields.Add("wps_eerst");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_eelel")) emptyExceptionFields.Add("wps_eelel");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_eeuel")) emptyExceptionFields.Add("wps_eeuel");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_opert")) emptyExceptionFields.Add("wps_opert");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_prvdr")) emptyExceptionFields.Add("wps_prvdr");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_holdc")) emptyExceptionFields.Add("wps_holdc");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_erprss")) emptyExceptionFields.Add("wps_erprss");
                // There are 22 possible entries. That count matters, because progressCounter
                // counts individual field reads in the probe loop rather than rows.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyExceptions) && tableColumnNames.Contains("wps_roundu")) emptyExceptionFields.Add("wps_roundu");

                // Date fields to test for implausibly old values, each stored with its reader
                // ordinal. GetArrayIndex gives the field's position in tableColumnNames. The +1
                // skips the recno column that the scan query puts in front of the table's own
                // fields. Example: if datecreated is at index 1 of the name array, the reader
                // reads it at ordinal 2.
                List<KeyValuePair<int, string>> dateColumnNames = new List<KeyValuePair<int, string>>();
                // Entries are added only when the DateBlanks rule is on. With the rule off, the
                // date loop in the row scan has nothing to iterate.
                if (DoCheckRule(HealthCheckerRuleTypes.DateBlanks) && tableColumnNames.Contains("datecreated")) dateColumnNames.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateBlanks) && tableColumnNames.Contains("datemodified")) dateColumnNames.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // sq_crdate and sq_amdate are only tested for old dates here. They have no entry
                // in checkColumnsList, so no emptiness or range rule ever applies to them.
                if (DoCheckRule(HealthCheckerRuleTypes.DateBlanks) && tableColumnNames.Contains("sq_crdate")) dateColumnNames.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateBlanks) && tableColumnNames.Contains("sq_amdate")) dateColumnNames.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Every known field that exists, paired with its reader ordinal, in the order the
                // switch below will visit them. Unlike the other two lists, no rule gates this
                // one. Each switch case decides which rules apply, so a field whose rules are all
                // off costs only a pass through the switch.
                List<KeyValuePair<int, string>> checkColumnsList = new List<KeyValuePair<int, string>>();
                // The same +1 offset as the date list applies. Index 0 in the name array becomes
                // ordinal 1 in the reader, because ordinal 0 holds recno.
                if (tableColumnNames.Contains("id")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("id") + 1, "id"));
                if (tableColumnNames.Contains("datecreated")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableColumnNames.Contains("datemodified")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is checked for emptiness like the other key fields. It is also read by
                // name during the scan to decide whether a row counts as user-deleted.
                if (tableColumnNames.Contains("state")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("state") + 1, "state"));
                if (tableColumnNames.Contains("wps_code")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_code") + 1, "wps_code"));
                if (tableColumnNames.Contains("wps_desc")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_desc") + 1, "wps_desc"));
                if (tableColumnNames.Contains("wps_type")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_type") + 1, "wps_type"));
                if (tableColumnNames.Contains("wps_ermin")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_ermin") + 1, "wps_ermin"));
                if (tableColumnNames.Contains("wps_eemin")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_eemin") + 1, "wps_eemin"));
                if (tableColumnNames.Contains("wps_ereem")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_ereem") + 1, "wps_ereem"));
                if (tableColumnNames.Contains("wps_ermax")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_ermax") + 1, "wps_ermax"));
                if (tableColumnNames.Contains("wps_eemax")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_eemax") + 1, "wps_eemax"));
                if (tableColumnNames.Contains("wps_erper")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_erper") + 1, "wps_erper"));
                if (tableColumnNames.Contains("wps_erdct")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_erdct") + 1, "wps_erdct"));
                if (tableColumnNames.Contains("wps_eeper")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_eeper") + 1, "wps_eeper"));
                if (tableColumnNames.Contains("wps_eedct")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_eedct") + 1, "wps_eedct"));
                if (tableColumnNames.Contains("wps_errst")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_errst") + 1, "wps_errst"));
                if (tableColumnNames.Contains("wps_erlel")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_erlel") + 1, "wps_erlel"));
                if (tableColumnNames.Contains("wps_eruel")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_eruel") + 1, "wps_eruel"));
                if (tableColumnNames.Contains("wps_eerst")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_eerst") + 1, "wps_eerst"));
                if (tableColumnNames.Contains("wps_eelel")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_eelel") + 1, "wps_eelel"));
                if (tableColumnNames.Contains("wps_eeuel")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_eeuel") + 1, "wps_eeuel"));
                if (tableColumnNames.Contains("wps_opert")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_opert") + 1, "wps_opert"));
                if (tableColumnNames.Contains("wps_prvdr")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_prvdr") + 1, "wps_prvdr"));
                if (tableColumnNames.Contains("wps_holdc")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_holdc") + 1, "wps_holdc"));
                if (tableColumnNames.Contains("wps_erprss")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_erprss") + 1, "wps_erprss"));
                // wps_roundu is the last field added. The switch below holds one case for each
                // name this list can contain, so a new field added here needs a matching case or
                // it will pass through unchecked.
                if (tableColumnNames.Contains("wps_roundu")) checkColumnsList.Add(new KeyValuePair<int, string>(tableColumnNames.GetArrayIndex("wps_roundu") + 1, "wps_roundu"));

                // The row scan is skipped only when all three lists are empty. checkColumnsList is
                // built without any rule, so one known field in the table is enough to run the
                // scan, even if every rule is off.
                if ((emptyExceptionFields.Count > 0) || (dateColumnNames.Count > 0) || (checkColumnsList.Count > 0))
                {
                    // Progress text for the user. The batch messages inside the probe loop extend
                    // it as the scan goes on.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key string must match the LogEndTime call after the reader is closed,
                    // so that the start and end of this timed step pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpnsc,Summary,Invalid values");
                    // RecNo() comes back first, as recno, ahead of all of the table's fields. That
                    // is why every ordinal stored in the lists above carries +1. The empty last
                    // argument is passed the same way in every Database call in this method.
                    System.Data.OleDb.OleDbDataReader oleDbDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wpnsc", "wpnsc", "");
                    // A null reader skips all row checks. LogEndTime below still runs, so the
                    // timed step is closed either way.
                    if (oleDbDataReader != null)
                    {
                        #region Check row values
                        // Counts field reads in the probe loop, not rows. It goes back to zero at
                        // 100000 and drives the numbered batch messages.
                        int progressCounter = 0;
                        // Passed to each logging call so HealthCheckerFeedback can tell the first
                        // finding of the scan from later ones. It is set to false after the first
                        // issue that uses it and stays false for the rest of the table, across all
                        // rows. The date checks pass true on their own and do not change it.
                        bool firstError = true;
                        // Number of progress batches announced so far. It appears only in the
                        // message text.
                        int batchNumber = 0;
                        // Holds the last probed value. It is declared outside the loop and
                        // overwritten on each field read, so it carries nothing from one field to
                        // the next.
                        string strValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel request takes
                        // effect only after the current row is fully checked. In either case the
                        // reader is closed and the end time is logged.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && oleDbDataReader.Read())
                        {
                            // Fields whose probe threw InvalidOperationException in this row. The
                            // switch below skips them, so a value that could not be read is not
                            // read again and reported a second time. A new list is made for each
                            // row, so a failure in one row does not hide checks in the next.
                            List<string> wrongDataFields = new List<string>();

                            // Reading each field by name and turning it into text makes the
                            // provider produce the value. That is where values the field cannot
                            // represent show up as exceptions.
                            foreach (string column in emptyExceptionFields)
                            {
                                try
                                {
                                    strValue = oleDbDataReader[column].ToString();
                                }
                                catch (InvalidOperationException iEx)
                                {
                                    // A decimal the provider cannot convert gets a plainer message
                                    // saying the value is probably too large for the field. Any
                                    // other InvalidOperationException is reported with its own
                                    // message text. Both messages identify the row by wps_code.
                                    if (iEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Cannot read value from 'wpnsc." + column + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wps_code", "Pension Scheme Code", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Cannot read value from 'wpnsc." + column + "'. Reason: " + iEx.Message + ".", "wps_code", "Pension Scheme Code", firstError);

                                    // Marks the field as unreadable for this row only, so its
                                    // switch case is skipped for the current record.
                                    wrongDataFields.Add(column);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are reported the same way. The field
                                    // is not added to wrongDataFields, though, so its switch case
                                    // still runs and reads the field again.
                                    HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Cannot read value from 'wpnsc." + column + "'. Reason: " + ex.Message + ".", "wps_code", "Pension Scheme Code", firstError);
                                    firstError = false;
                                }

                                // Goes up once per probed field. With all 22 probe fields present,
                                // the counter reaches 100000 after about 4,546 rows (100000 / 22 ≈
                                // 4545.5), not after 100000 rows. The threshold can be crossed
                                // partway through a row.
                                progressCounter++;

                                // At exactly 100000 reads, a numbered batch message is logged and
                                // the count restarts at zero. When the EmptyExceptions rule is
                                // off, this loop never runs and no batch messages appear, however
                                // large the table.
                                if (progressCounter == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    progressCounter = 0;
                                }
                            }

                            // Old-date test for each listed date field. Null values are skipped by
                            // the IsDBNull test before GetDateTime is called on them.
                            foreach (KeyValuePair<int, string> column in dateColumnNames)
                            {
                                // Only years before 1899 get past this test. GetDateTime is called
                                // again on the next line to get the value for the message.
                                if (!oleDbDataReader.IsDBNull(column.Key) && oleDbDataReader.GetDateTime(column.Key).Year < 1899)
                                {
                                    DateTime dateValue = oleDbDataReader.GetDateTime(column.Key);
                                    // There are two tiers. A year before 1753 is an error, and a
                                    // year from 1753 to 1898 is a warning. Example: a year of 1700
                                    // gives the error, 1850 gives the warning, and 1899 or later
                                    // passes silently. Both log calls identify the row by id and
                                    // pass true as the first-error flag.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + column.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as user-deleted when its state field reads as the text
                            // "2". Without a state column, no row counts as deleted. For deleted
                            // rows, the emptiness findings below become warnings instead of
                            // errors. Range and code findings keep their level either way.
                            bool userDeleted = (tableColumnNames.Contains("state")) ? (oleDbDataReader["state"].ToString() == "2") : false;

                            // Applies the per-field rules in the order of checkColumnsList. Each
                            // case tests its own rules again, so switching a rule off removes its
                            // checks without changing the list.
                            foreach (KeyValuePair<int, string> column in checkColumnsList)
                            {
                                // Skips a field whose probe threw InvalidOperationException for
                                // this row. A field the probe never read, because EmptyExceptions
                                // is off, is checked normally.
                                if (!wrongDataFields.Contains(column.Value))
                                {
                                    // Cases are matched on the field name stored with the ordinal.
                                    // The ordinal is what every reader call inside the cases uses.
                                    switch (column.Value)
                                    {
                                        #region Not null fields

                                        // id must be non-null and non-zero.
                                        case "id":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyAll))
                                                {
                                                    // Operator precedence groups this as IsDBNull ||
                                                    // (value == 0 && !IsPreMigrationHealthCheck). A null
                                                    // id is reported in every mode, but an id of 0 is
                                                    // reported only outside a pre-migration check.
                                                    // Example: during a pre-migration check, id 0 passes
                                                    // while a null id is still flagged.
                                                    if (oleDbDataReader.IsDBNull(column.Key) || oleDbDataReader.GetDecimalSafe(column.Key) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        // Deleted rows get a warning and all other rows an
                                                        // error. The message text and the wps_code
                                                        // identifier are the same in both branches.
                                                        if (userDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Field 'wpnsc.id' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Field 'wpnsc.id' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);

                                                        // Set to false after the first reported issue. This
                                                        // happens the same way in every case below.
                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // datecreated counts as empty when it is null or equal to
                                        // VariantBlankDate. Any other date passes here, because
                                        // very old dates were already judged by the date loop
                                        // above.
                                        case "datecreated":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyAll))
                                                {
                                                    // GetDateTime runs only when IsDBNull is false,
                                                    // because || stops at the first true operand.
                                                    if (oleDbDataReader.IsDBNull(column.Key) || oleDbDataReader.GetDateTime(column.Key) == VariantBlankDate)
                                                    {
                                                        if (userDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Field 'wpnsc.datecreated' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Field 'wpnsc.datecreated' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // The same emptiness test as datecreated, applied to
                                        // datemodified. Deleted rows again get a warning instead
                                        // of an error.
                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyAll))
                                                {
                                                    if (oleDbDataReader.IsDBNull(column.Key) || oleDbDataReader.GetDateTime(column.Key) == VariantBlankDate)
                                                    {
                                                        if (userDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Field 'wpnsc.datemodified' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Field 'wpnsc.datemodified' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // state is read with GetInt16Safe here, and null or 0
                                        // counts as empty. The userDeleted test compares the same
                                        // field as text. A value of 2 therefore marks the row
                                        // deleted and also passes this check.
                                        case "state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyAll))
                                                {
                                                    // A state of 0 on a row that is not deleted gives an
                                                    // error. Because 0 is not "2", such a row is never
                                                    // downgraded to a warning.
                                                    if (oleDbDataReader.IsDBNull(column.Key) || oleDbDataReader.GetInt16Safe(column.Key) == 0)
                                                    {
                                                        if (userDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Field 'wpnsc.state' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Field 'wpnsc.state' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // wps_code counts as empty when it is null or
                                        // GetStringSafe returns exactly "". This is the field
                                        // named as the row identifier in most messages of this
                                        // method.
                                        case "wps_code":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyAll))
                                                {
                                                    if (oleDbDataReader.IsDBNull(column.Key) || oleDbDataReader.GetStringSafe(column.Key) == "")
                                                    {
                                                        if (userDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Field 'wpnsc.wps_code' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Field 'wpnsc.wps_code' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        // wps_desc uses the same empty test as wps_code, with the
                                        // same error or warning split for deleted rows.
                                        case "wps_desc":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyAll))
                                                {
                                                    if (oleDbDataReader.IsDBNull(column.Key) || oleDbDataReader.GetStringSafe(column.Key) == "")
                                                    {
                                                        if (userDeleted)
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Field 'wpnsc.wps_desc' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Field 'wpnsc.wps_desc' value is empty but should have a value", "wps_code", "Pension Scheme Code", firstError);

                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }

                                        #endregion

                                        #region Length checks

                                        // Range from -9 to 99, reported as errors ("allowed").
                                        // fieldValue != 0 exempts zero, so a stored 0 passes both
                                        // bounds. Example: -10 gives the minimum error, 100 gives
                                        // the maximum error, and 50 passes.
                                        case "wps_type":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        // GetDecimalSafe supplies the value for the message
                                                        // and for the zero test. The bound itself is
                                                        // compared by FieldValueIsLess, which receives the
                                                        // column ordinal rather than fieldValue.
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_type' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                // The maximum test reads the field again on its own.
                                                // That way the LessThanMinimum and
                                                // GreaterThanMaximum rules can each be switched on
                                                // or off without affecting the other.
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)99;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_type' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Wide bounds from -999999999 to 9999999999, reported only
                                        // as warnings ("expected" rather than "allowed"). Example:
                                        // -1000000000 gives the minimum warning, 10000000000 gives
                                        // the maximum warning, and 0 is exempt.
                                        case "wps_ermin":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_ermin' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        // The literal 9999999999 is too large for int, so C#
                                                        // types it as long before the cast to decimal, and
                                                        // it keeps its full value.
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_ermin' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // The same warning-only bounds as wps_ermin. Only the
                                        // field name in the messages differs.
                                        case "wps_eemin":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eemin' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eemin' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Warning bounds from -999999999 to 9999999999 again. A
                                        // value of 10000000000 here gives a warning, never an
                                        // error.
                                        case "wps_ereem":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_ereem' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_ereem' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same bounds and severity as wps_ermin. The minimum and
                                        // maximum checks each depend on their own rule.
                                        case "wps_ermax":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_ermax' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_ermax' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same warning bounds as wps_ermin. For example,
                                        // -1000000000 is reported, while -999999999 itself is not
                                        // below the minimum.
                                        case "wps_eemax":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eemax' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eemax' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Three rules apply. Codes 0, 1 and 2 are recognized, and
                                        // any other code gives a warning. The range 0 to 9 is
                                        // enforced as errors. Example: 3 gives only the
                                        // unrecognized-code warning, 12 gives the warning and the
                                        // maximum error, and -1 gives the warning and the minimum
                                        // error.
                                        case "wps_erper":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        // 0 is accepted outright, and 1 and 2 are the other
                                                        // recognized codes. Any other non-null value fails.
                                                        if ((fieldValue != 0) && (fieldValue != 1 && fieldValue != 2))
                                                        {
                                                            // ToKeyDisplayText formats the decimal for the
                                                            // message. column.Value supplies the field name,
                                                            // which keeps this message text identical in form to
                                                            // wps_eeper's.
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wpnsc." + column.Value + "'. Recognized codes are '0, 1, 2'", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                // With a minimum of 0 and the fieldValue != 0 guard,
                                                // only negative values can reach this error.
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)0;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_erper' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                // The maximum is 9, so 10 and above are errors.
                                                // Values from 3 to 9 pass here but have already been
                                                // warned about as unrecognized codes.
                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_erper' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Warning-only bounds from -999999999 to 9999999999, the
                                        // same as the other wide-range fields.
                                        case "wps_erdct":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_erdct' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_erdct' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // The same three rules and bounds as wps_erper. Example: 2
                                        // passes everything, while 7 gives only the
                                        // unrecognized-code warning.
                                        case "wps_eeper":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        if ((fieldValue != 0) && (fieldValue != 1 && fieldValue != 2))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wpnsc." + column.Value + "'. Recognized codes are '0, 1, 2'", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)0;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eeper' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eeper' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Warning-only bounds from -999999999 to 9999999999,
                                        // matching wps_erdct.
                                        case "wps_eedct":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eedct' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eedct' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Range from -9 to 99, reported as errors like wps_type,
                                        // with no code check. Example: -12 fails the minimum, 150
                                        // fails the maximum, and 0 is exempt.
                                        case "wps_errst":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_errst' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)99;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_errst' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Warning-only wide bounds. The value is shown in the
                                        // message exactly as GetDecimalSafe returned it.
                                        case "wps_erlel":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_erlel' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_erlel' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Same wide warning bounds as wps_erlel. Nothing in this
                                        // case is exempt apart from null and zero.
                                        case "wps_eruel":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eruel' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eruel' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Range from -9 to 99, reported as errors, the same rule
                                        // set as wps_errst.
                                        case "wps_eerst":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eerst' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)99;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eerst' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Wide warning bounds, matching wps_erlel.
                                        case "wps_eelel":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eelel' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eelel' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Wide warning bounds, matching wps_eruel. This is the
                                        // last of the fields that have only range rules and the
                                        // wide bounds.
                                        case "wps_eeuel":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eeuel' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9999999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_eeuel' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Recognized codes are 1, 2 and 3. Unlike wps_erper, the
                                        // code test has no zero exemption, so a stored 0 is
                                        // reported as unrecognized, although the range checks
                                        // still let it pass. Range from -9 to 99 as errors.
                                        // Example: 4 gives only the warning, and 100 gives the
                                        // warning and the maximum error.
                                        case "wps_opert":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        // 0 is not in this list, so a non-null 0 reaches the
                                                        // warning. Only null skips the code test.
                                                        if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wpnsc." + column.Value + "'. Recognized codes are '1, 2, 3'", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                // -9 is the allowed minimum. A value such as -5
                                                // passes this check but has already been warned
                                                // about as an unrecognized code.
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_opert' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)99;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_opert' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // The same rules as wps_opert: codes 1, 2 and 3, with no
                                        // zero exemption, and a range from -9 to 99 as errors.
                                        // Example: a non-null 0 gives only the unrecognized-code
                                        // warning.
                                        case "wps_prvdr":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wpnsc." + column.Value + "'. Recognized codes are '1, 2, 3'", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_prvdr' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)99;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_prvdr' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Codes 0 and 1 are recognized, and the range 0 to 9 is
                                        // enforced as errors. Example: 5 gives only the warning,
                                        // 10 gives the warning plus the maximum error, and -1
                                        // gives the warning plus the minimum error.
                                        case "wps_holdc":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        // Both 0 and 1 pass. Every other non-null value,
                                                        // including fractions such as 0.5, gives the
                                                        // warning.
                                                        if (fieldValue != 0 && fieldValue != 1)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'wpnsc." + column.Value + "'. Recognized codes are '0, 1'", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)0;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_holdc' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_holdc' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Warning-only bounds from -99999 to 999999, narrower than
                                        // the other wide-range fields. Example: -100000 or 1000000
                                        // gives a warning, and 0 is exempt.
                                        case "wps_erprss":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)-99999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_erprss' value '{fieldValue}' is less than the expected minimum value '-99999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)999999;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_erprss' value '{fieldValue}' is greater than the expected maximum value '999999' for this field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        // Range from 0 to 9 as errors, with no code check.
                                        // Example: 10 fails the maximum, -1 fails the minimum, and
                                        // 0 is exempt.
                                        case "wps_roundu":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal minValue = (decimal)0;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsLess(column.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_roundu' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximum))
                                                {
                                                    if (!oleDbDataReader.IsDBNull(column.Key))
                                                    {
                                                        decimal fieldValue = oleDbDataReader.GetDecimalSafe(column.Key);
                                                        decimal maxValue = (decimal)9;
                                                        if (fieldValue != 0 && oleDbDataReader.FieldValueIsGreater(column.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, $"Field 'wpnsc.wps_roundu' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "wps_code", "Pension Scheme Code", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }

                                            #endregion
                                    }
                                }
                            }
                            #endregion
                        }

                        // The scan reader is closed before the duplicate queries open their own
                        // readers on the same table. Setting the variable to null keeps any later
                        // code in this block from using the closed reader.
                        oleDbDataReader.Close();
                        oleDbDataReader = null;
                    }

                    // Runs whether or not a reader was returned, and so pairs with LogStartTime
                    // for every scan that was started.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpnsc,Summary,Invalid values");
                }

                #endregion

                // The duplicate checks form a separate timed step that runs only when the
                // Duplicates rule is on. They use grouped queries instead of the row scan, so they
                // do not depend on the three lists built above.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpnsc,Summary,Duplicates");

                    #region Validate fields must be unique

                    // Cancellation is tested again here, so a cancel during the row scan skips
                    // this query. The check also needs the wps_code field to exist.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (tableColumnNames.Contains("wps_code")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row for each wps_code value held by more than one
                        // record, together with its count. Example: three records sharing code 'A'
                        // and two sharing 'B' return two rows and produce two errors.
                        System.Data.OleDb.OleDbDataReader oleDbDataReader = Database.GetDataReader("SELECT wps_code, count(*) FROM wpnsc GROUP BY wps_code HAVING count(*) > 1", "wpnsc", "");
                        if (oleDbDataReader != null)
                        {
                            #region Check row values
                            int progressCounter = 0;
                            // This loop does not test for cancellation. Once started, it reads
                            // every duplicate group the query returns.
                            while (oleDbDataReader.Read())
                            {
                                // GetExpression reads the grouped wps_code for the message. The
                                // first-error flag is true for the first group and again each time
                                // the counter wraps.
                                HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Duplicate values '" + oleDbDataReader.GetExpression("wps_code") + "' found in 'wps_code'. This should be unique.", "wps_code", "Pension Scheme Code", (progressCounter == 0));

                                progressCounter++;

                                // The counter wraps at 100000, so the flag above is true again for
                                // groups 100001, 200001 and so on. No batch message is logged in
                                // this loop.
                                if (progressCounter == 100000)
                                    progressCounter = 0;
                            }
                            #endregion

                            // Closed before the id query opens its own reader.
                            oleDbDataReader.Close();
                            oleDbDataReader = null;
                        }
                    }

                    // The id duplicate check is skipped during a pre-migration check, just as the
                    // id emptiness rule stops reporting zero ids in that mode. Cancellation and
                    // the presence of the id field are tested as well.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (tableColumnNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The same grouping as for wps_code, applied to id. Only values that
                        // appear in two or more records come back.
                        System.Data.OleDb.OleDbDataReader oleDbDataReader = Database.GetDataReader("SELECT id, count(*) FROM wpnsc GROUP BY id HAVING count(*) > 1", "wpnsc", "");
                        if (oleDbDataReader != null)
                        {
                            #region Check row values
                            int progressCounter = 0;
                            while (oleDbDataReader.Read())
                            {
                                // Identified by id instead of wps_code, because the grouped row
                                // holds only id and the count.
                                HealthCheckerFeedback.LogTableError("wpnsc", oleDbDataReader, "Duplicate values '" + oleDbDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (progressCounter == 0));

                                progressCounter++;

                                // The counter wraps exactly as in the wps_code loop, which makes
                                // the first-error flag true again every 100000 groups.
                                if (progressCounter == 100000)
                                    progressCounter = 0;
                            }
                            #endregion

                            // Closed once every id duplicate group has been read.
                            oleDbDataReader.Close();
                            oleDbDataReader = null;
                        }
                    }

                    #endregion

                    // Pairs with the LogStartTime at the start of the duplicate step, using the
                    // same key. It runs even when both queries were skipped because of
                    // cancellation or missing fields.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpnsc,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top of the method. It is also reached when the table
            // is missing, in which case no checks ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
