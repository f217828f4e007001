/*
 * Checks the dmsproj table of a FoxPro company database for unreadable values, very old dates,
 * empty required fields, out-of-range numbers, duplicate keys and orphaned foreign keys, and
 * reports each finding through HealthCheckerFeedback. The single method makes three passes that
 * share the column list read once at the start. First it scans every record through one reader,
 * then it runs GROUP BY queries for repeated sprojid and id values, then LEFT OUTER JOIN queries
 * against dmcont, dmsreason, dmsstage and dmstype. Each check is gated by DoCheckRule for its rule
 * type and by whether the column it needs exists. The cancellation flag on the feedback result
 * stops the scan between records and keeps later queries from starting.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region 042 DMBX Sales Projects

        /// <summary>
        /// Runs the scan, the duplicate queries and the orphan queries in that order against
        /// dmsproj. The method returns nothing, so every finding reaches the caller only through
        /// HealthCheckerFeedback, as errors, warnings, phase messages and timing entries.
        /// </summary>
        private void ValidateTable_dmsproj()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmsproj", "dmsproj", "Sales Projects");

            // If the table is missing, no check runs and no problem is logged; control goes
            // straight to LogPhaseEnd.
            if (Database.DoesTableExist("dmsproj"))
            {
                // fields is the column list of dmsproj. Every Contains test below drops a check
                // whose column this company's table lacks. Every GetArrayIndex lookup assumes this
                // list is in the same order as the columns returned by SELECT *.
                var fields = Database.GetAllFieldNames("dmsproj");


                // Make sure each field can be read
                var mandatoryFields = new List<string>();
                // Each line repeats the same DoCheckRule(FieldHasValue) test, so turning that rule
                // off leaves this list empty. When that happens the scan no longer probes any
                // field for read failures.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("id")) mandatoryFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("sprojid")) mandatoryFields.Add("sprojid");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("contid")) mandatoryFields.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("groupid")) mandatoryFields.Add("groupid");
                // percentage, addvalue, addvalue2, addvalue3 and jid are numeric. They sit in this
                // list so a value the provider cannot convert is caught here, rather than being
                // passed on to their range checks in the switch for that record.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("percentage")) mandatoryFields.Add("percentage");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("ownerid")) mandatoryFields.Add("ownerid");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("createdid")) mandatoryFields.Add("createdid");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("addvalue")) mandatoryFields.Add("addvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("resellerid")) mandatoryFields.Add("resellerid");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("addvalue2")) mandatoryFields.Add("addvalue2");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("addvalue3")) mandatoryFields.Add("addvalue3");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue) && fields.Contains("jid")) mandatoryFields.Add("jid");

                // For date fields flag very old dates
                var mandatoryDates = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a field name. The ordinal is the field's
                // index in fields plus one, because the scan query puts the computed recno column
                // first. For example, a field at index 1 of fields is column 2 of the reader.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fields.Contains("datecreated")) mandatoryDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fields.Contains("datemodified")) mandatoryDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fields.Contains("fclosedate")) mandatoryDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fclosedate") + 1, "fclosedate"));
                // aclosedate, eshipdate, nextchase and lastchase appear only in this list. They
                // are checked for very old years but are never required to have a value.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fields.Contains("aclosedate")) mandatoryDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("aclosedate") + 1, "aclosedate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fields.Contains("eshipdate")) mandatoryDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("eshipdate") + 1, "eshipdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fields.Contains("nextchase")) mandatoryDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nextchase") + 1, "nextchase"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fields.Contains("lastchase")) mandatoryDates.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("lastchase") + 1, "lastchase"));

                // Fields whose values are validated
                var query = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list is not gated by any rule. Each switch case
                // below tests its own rule type, so a field can be listed here and still get no
                // check. The ordinals carry the same plus-one shift for recno.
                if (fields.Contains("id")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("sprojid")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sprojid") + 1, "sprojid"));
                if (fields.Contains("projcode")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("projcode") + 1, "projcode"));
                if (fields.Contains("contid")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("contid") + 1, "contid"));
                if (fields.Contains("projdesc")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("projdesc") + 1, "projdesc"));
                if (fields.Contains("percentage")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("percentage") + 1, "percentage"));
                if (fields.Contains("ownerid")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ownerid") + 1, "ownerid"));
                if (fields.Contains("createdid")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("createdid") + 1, "createdid"));
                if (fields.Contains("salestage")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("salestage") + 1, "salestage"));
                if (fields.Contains("fclosedate")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fclosedate") + 1, "fclosedate"));
                if (fields.Contains("addvalue")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("addvalue") + 1, "addvalue"));
                if (fields.Contains("addvalue2")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("addvalue2") + 1, "addvalue2"));
                if (fields.Contains("addvalue3")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("addvalue3") + 1, "addvalue3"));
                if (fields.Contains("jid")) query.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("jid") + 1, "jid"));
                // The record scan runs only when at least one list has an entry. In practice that
                // means whenever dmsproj has any of the query columns, since that list ignores
                // rule settings. The duplicate and orphan passes below do not depend on this test.
                if (mandatoryFields.Count > 0 || mandatoryDates.Count > 0 || query.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogStartTime and LogEndTime must be given the same key string, so both must
                    // be changed together. The end call further down runs even when the reader
                    // could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,Summary,Invalid values");

                    // RecNo() as recno puts the FoxPro record number first in every row, which
                    // shifts all other columns one ordinal to the right. If the reader comes back
                    // null, the scan is skipped without any error being logged here.
                    var rdr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmsproj", "dmsproj");
                    if (rdr != null)
                    {
                        // cnt is incremented inside the loop over mandatoryFields, so it counts
                        // field reads, not records. With all 12 mandatory fields present, the
                        // first batch message appears during record 8,334, because 12 × 8,334 is
                        // the first multiple of 12 to reach 100,000. If mandatoryFields is empty,
                        // no batch message is ever logged.
                        var cnt = 0;
                        // validationResult starts true and becomes false after the first problem
                        // found in the scan. It is never reset, so it covers the whole table
                        // rather than one record. Every logging call in the loop passes it, except
                        // the old-date checks, which pass a literal true.
                        var validationResult = true;
                        var batchCount = 0;
                        // The string stored here is replaced on every field read. What matters is
                        // the read and its ToString conversion, which is where an unreadable value
                        // throws.
                        var expression = string.Empty;

                        // The cancel flag is tested before each Read, so cancelling stops the scan
                        // between records. The loop then simply ends and the reader is still
                        // closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdr.Read())
                        {
                            // badFields is rebuilt for every record, so a field that failed to
                            // read on one record is checked again on the next.
                            var badFields = new List<string>();
                            foreach (var field in mandatoryFields)
                            {
                                try
                                {
                                    // The try block covers only the fields in mandatoryFields, so
                                    // badFields can only ever hold names from that list.
                                    expression = rdr[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal overflow error is recognised by its
                                    // message prefix and replaced with a plainer explanation. Any
                                    // other InvalidOperationException text is passed through as it
                                    // is. Both messages identify the record by sprojid.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Cannot read value from 'dmsproj." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "sprojid", "Sales Project ID", validationResult);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Cannot read value from 'dmsproj." + field + "'. Reason: " + ex.Message + ".", "sprojid", "Sales Project ID", validationResult);
                                    // Adding the field here makes the switch skip it for this
                                    // record. That way the same unreadable value is not reported a
                                    // second time as empty or out of range.
                                    badFields.Add(field);
                                    validationResult = false;
                                }
                                catch (Exception ex)
                                {
                                    // This branch logs the failure but does not add the field to
                                    // badFields, so the switch still reads and checks that field
                                    // for this record.
                                    HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Cannot read value from 'dmsproj." + field + "'. Reason: " + ex.Message + ".", "sprojid", "Sales Project ID", validationResult);
                                    validationResult = false;
                                }


                                cnt++;
                                // The test is == rather than >=, so cnt goes back to 0 exactly at
                                // 100,000, and batchCount numbers the progress messages 1, 2, 3
                                // and so on.
                                if (cnt == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    cnt = 0;
                                }
                            }

                            // Dates
                            foreach (var item in mandatoryDates)
                                if (!rdr.IsDBNull(item.Key) && rdr.GetDateTime(item.Key).Year < 1899)
                                {
                                    // A date is flagged only when it is not null and its year is
                                    // before 1899. For example, 15/06/1700 gives an error,
                                    // 15/06/1850 gives a warning, and 01/01/1899 passes. These
                                    // messages identify the record by id rather than sprojid, and
                                    // they leave validationResult unchanged.
                                    var date = rdr.GetDateTime(item.Key);

                                    // Years from 1753 to 1898 are only reported as suspect;
                                    // anything earlier is an error.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }

                            // Closed records report warnings rather than errors
                            var statusClosed = fields.Contains("state") && rdr["state"].ToString() == "2";


                            // Make sure mandatory values have values
                            foreach (var item in query)
                                if (!badFields.Contains(item.Value))
                                    switch (item.Value)
                                    {
                                        // The switch runs only for fields not in badFields for
                                        // this record. Just above, statusClosed is true only when
                                        // the table has a state column whose text is exactly "2";
                                        // a table without state treats every record as open. In
                                        // the id test, && binds tighter than ||, so a null id is
                                        // always flagged, while a zero id is flagged only outside
                                        // a pre-migration check.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Every required-field check follows this pattern: a
                                                    // closed record gets a warning and any other record
                                                    // gets an error with the same text. Either way
                                                    // validationResult becomes false.
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.id' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.id' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        case "datecreated":
                                            // Date fields count as empty when they are null or
                                            // equal to VariantBlankDate. datecreated was also
                                            // checked for a very old year above, so one record can
                                            // produce both kinds of message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.datecreated' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.datecreated' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.datemodified' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.datemodified' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        // state is read as a 16-bit integer, and a zero value
                                        // counts as empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.state' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.state' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        // sprojid, contid, ownerid and createdid count as empty
                                        // when null or a decimal zero. Unlike id, a zero here is
                                        // flagged even in a pre-migration check.
                                        case "sprojid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetDecimalSafe(item.Key) == 0)
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.sprojid' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.sprojid' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        // Text fields such as projcode, projdesc and salestage
                                        // count as empty when null or when GetStringSafe returns
                                        // an empty string.
                                        case "projcode":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetStringSafe(item.Key) == "")
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.projcode' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.projcode' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        case "contid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetDecimalSafe(item.Key) == 0)
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.contid' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.contid' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        case "projdesc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetStringSafe(item.Key) == "")
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.projdesc' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.projdesc' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        // percentage gets four independent range checks, and each
                                        // one ignores null and zero. Below 1 gives a warning,
                                        // below -99 an error, above 100 a warning and above 999 an
                                        // error. Because the checks do not exclude each other,
                                        // -150 logs a warning and an error, 0.5 and 150 each log
                                        // one warning, 1000 logs a warning and an error, and 0
                                        // logs nothing.
                                        case "percentage":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMinValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    // value supplies the zero exemption and the message
                                                    // text. The comparison with the limit itself is made
                                                    // by FieldValueIsLess on the reader column.
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal expectedMinimum = 1;
                                                    if (value != 0 && rdr.FieldValueIsLess(item.Key, expectedMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, $"Field 'dmsproj.percentage' value '{value}' is less than the expected minimum value '{expectedMinimum}' for this field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            // Both minimum checks use the ExpectedMinValue rule,
                                            // so any value below -99 has already logged the
                                            // expected-minimum warning before this error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMinValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal absoluteMinimum = -99;
                                                    if (value != 0 && rdr.FieldValueIsLess(item.Key, absoluteMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, $"Field 'dmsproj.percentage' value '{value}' is less than the allowed minimum value '{absoluteMinimum}' that should be stored in the database field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            // Values of 100 pass, because the comparison is
                                            // strictly greater than the limit.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMaxValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal expectedMaximum = 100;
                                                    if (value != 0 && rdr.FieldValueIsGreater(item.Key, expectedMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, $"Field 'dmsproj.percentage' value '{value}' is greater than the expected maximum value '{expectedMaximum}' for this field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            // Both maximum checks use the ExpectedMaxValue rule,
                                            // so any value above 999 has already logged the
                                            // expected-maximum warning before this error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMaxValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal absoluteMaximum = 999;
                                                    if (value != 0 && rdr.FieldValueIsGreater(item.Key, absoluteMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, $"Field 'dmsproj.percentage' value '{value}' is greater than the allowed maximum value '{absoluteMaximum}' that should be stored in the database field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            break;
                                        case "ownerid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetDecimalSafe(item.Key) == 0)
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.ownerid' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.ownerid' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        case "createdid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetDecimalSafe(item.Key) == 0)
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.createdid' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.createdid' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        case "salestage":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetStringSafe(item.Key) == "")
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.salestage' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.salestage' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        // fclosedate is required here and was also checked for a
                                        // very old year above. A record with a 1850 close date
                                        // therefore gets the old-date warning but passes this
                                        // emptiness test.
                                        case "fclosedate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HealthCheck_Mandatory))
                                                if (rdr.IsDBNull(item.Key) || rdr.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (statusClosed)
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, "Field 'dmsproj.fclosedate' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Field 'dmsproj.fclosedate' value is empty but should have a value", "sprojid", "Sales Project ID", validationResult);
                                                    validationResult = false;
                                                }
                                            break;
                                        // addvalue, addvalue2 and addvalue3 share the same
                                        // warning-only limits of -9,999,999,999 and
                                        // 99,999,999,999. The maximum has one more digit than the
                                        // minimum. Null and zero are never flagged, and these
                                        // fields have no required-value check.
                                        case "addvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMinValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal expectedMinimum = -9999999999;
                                                    if (value != 0 && rdr.FieldValueIsLess(item.Key, expectedMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, $"Field 'dmsproj.addvalue' value '{value}' is less than the expected minimum value '{expectedMinimum}' for this field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMaxValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    // The literal is outside int range, so the compiler
                                                    // treats it as a long constant, which converts
                                                    // implicitly to decimal.
                                                    decimal expectedMaximum = 99999999999;
                                                    if (value != 0 && rdr.FieldValueIsGreater(item.Key, expectedMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, $"Field 'dmsproj.addvalue' value '{value}' is greater than the expected maximum value '{expectedMaximum}' for this field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            break;
                                        // Same limits and behaviour as addvalue.
                                        case "addvalue2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMinValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal expectedMinimum = -9999999999;
                                                    if (value != 0 && rdr.FieldValueIsLess(item.Key, expectedMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, $"Field 'dmsproj.addvalue2' value '{value}' is less than the expected minimum value '{expectedMinimum}' for this field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMaxValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal expectedMaximum = 99999999999;
                                                    if (value != 0 && rdr.FieldValueIsGreater(item.Key, expectedMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, $"Field 'dmsproj.addvalue2' value '{value}' is greater than the expected maximum value '{expectedMaximum}' for this field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            break;
                                        // Same limits and behaviour as addvalue.
                                        case "addvalue3":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMinValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal expectedMinimum = -9999999999;
                                                    if (value != 0 && rdr.FieldValueIsLess(item.Key, expectedMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, $"Field 'dmsproj.addvalue3' value '{value}' is less than the expected minimum value '{expectedMinimum}' for this field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMaxValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal expectedMaximum = 99999999999;
                                                    if (value != 0 && rdr.FieldValueIsGreater(item.Key, expectedMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmsproj", rdr, $"Field 'dmsproj.addvalue3' value '{value}' is greater than the expected maximum value '{expectedMaximum}' for this field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            break;
                                        // jid is checked only against hard limits, so any nonzero
                                        // value outside -999,999,999 to 9,999,999,999 is an error
                                        // and never a warning. There is no required-value check,
                                        // so null or zero passes.
                                        case "jid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMinValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal absoluteMinimum = -999999999;
                                                    if (value != 0 && rdr.FieldValueIsLess(item.Key, absoluteMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, $"Field 'dmsproj.jid' value '{value}' is less than the allowed minimum value '{absoluteMinimum}' that should be stored in the database field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedMaxValue))
                                                if (!rdr.IsDBNull(item.Key))
                                                {
                                                    var value = rdr.GetDecimalSafe(item.Key);
                                                    decimal absoluteMaximum = 9999999999;
                                                    if (value != 0 && rdr.FieldValueIsGreater(item.Key, absoluteMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, $"Field 'dmsproj.jid' value '{value}' is greater than the allowed maximum value '{absoluteMaximum}' that should be stored in the database field", "sprojid", "Sales Project ID", validationResult);
                                                        validationResult = false;
                                                    }
                                                }
                                            break;
                                    }
                        }

                        // The scan reader is closed here, before the duplicate and orphan passes
                        // open their own readers.
                        rdr.Close();
                        rdr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,Summary,Invalid values");
                }

                // Look for possible data/referential corruption
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // The duplicates timer starts even when the process is already cancelled, and
                    // its end call below runs in every case.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fields.Contains("sprojid"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Grouping on sprojid returns one row for each value that occurs more
                            // than once. Each duplicated value is therefore logged once, however
                            // many records share it, and the row holds only sprojid and the count.
                            var rdr = Database.GetDataReader("SELECT sprojid, count(*) FROM dmsproj GROUP BY sprojid HAVING count(*) > 1", "dmsproj");
                            if (rdr != null)
                            {
                                var cnt = 0;
                                while (rdr.Read())
                                {
                                    // (cnt == 0) is true for the first row and again each time cnt
                                    // resets after 100,000 rows, so rows 1 and 100,001 pass true
                                    // and the rows between pass false.
                                    HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Duplicate values '" + rdr.GetExpression("sprojid") + "' found in 'sprojid'. This should be unique.", "sprojid", "Sales Project ID", (cnt == 0));
                                    cnt++;
                                    if (cnt == 100000) cnt = 0;
                                }

                                rdr.Close();
                                rdr = null;
                            }
                        }

                    // In a pre-migration health check the id duplicate query is skipped, just as
                    // the scan then ignores zero ids.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (!IsPreMigrationHealthCheck)
                            if (fields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                var rdr = Database.GetDataReader("SELECT id, count(*) FROM dmsproj GROUP BY id HAVING count(*) > 1", "dmsproj");

                                if (rdr != null)
                                {
                                    var cnt = 0;
                                    while (rdr.Read())
                                    {
                                        // These duplicates are reported under id and Id rather
                                        // than the Sales Project ID used elsewhere in this method.
                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (cnt == 0));
                                        cnt++;
                                        if (cnt == 100000) cnt = 0;
                                    }

                                    rdr.Close();
                                    rdr = null;
                                }
                            }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,Summary,Duplicates");
                }

                // Orphans
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
                {
                    // Foreign key: contid --> dmcont
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fields.Contains("contid"))
                        {
                            // Each foreign key check runs only when the child column exists in
                            // dmsproj and the parent table's column list contains the key it is
                            // joined on. The parent column list is requested with dmsproj as a
                            // second argument.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,dmcont,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var fieldsIntable = Database.GetAllFieldNames("dmcont", "dmsproj");
                            if (fieldsIntable.Contains("contid"))
                            {
                                // The LEFT OUTER JOIN leaves parent.contid null for child rows
                                // with no matching dmcont record, and IsNull keeps only those
                                // rows. A contid of zero is excluded as an unset key. Each
                                // unmatched record is logged separately, identified by sprojid.
                                var rdr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmsproj child LEFT OUTER JOIN dmcont parent on child.contid == parent.contid where IsNull(parent.contid) and (child.contid != 0) ", "dmsproj");
                                if (rdr != null)
                                {
                                    var cnt = 0;
                                    while (rdr.Read())
                                    {
                                        // ToKeyDisplayText formats the orphaned key for the
                                        // message. The last argument follows the same
                                        // first-row-then-every-100,000 pattern as the duplicate
                                        // checks.
                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + rdr["contid"].ToKeyDisplayText() + "'", "sprojid", "Sales Project ID", (cnt == 0));
                                        cnt++;
                                        if (cnt == 100000) cnt = 0;
                                    }

                                    rdr.Close();
                                    rdr = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,dmcont,Orphans");
                        }
                    // Foreign key: reason --> dmsreason
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fields.Contains("reason"))
                        {
                            // reason is in none of the scan lists, so this orphan query is the
                            // only check made on it.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,dmsreason,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // The parent key for reason is dmsreason.code, not a column with the
                            // same name, so the existence test is on code.
                            var fieldsIntable = Database.GetAllFieldNames("dmsreason", "dmsproj");
                            if (fieldsIntable.Contains("code"))
                            {
                                // reason is a text key, so the WHERE clause excludes empty strings
                                // rather than zero before reporting unmatched rows.
                                var rdr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmsproj child LEFT OUTER JOIN dmsreason parent on child.reason == parent.code where IsNull(parent.code) and (child.reason != \"\") ", "dmsproj");
                                if (rdr != null)
                                {
                                    var cnt = 0;
                                    while (rdr.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Referential integrity issue. No matching record can be found in 'dmsreason' for foreign key '" + rdr["reason"].ToKeyDisplayText() + "'", "sprojid", "Sales Project ID", (cnt == 0));
                                        cnt++;
                                        if (cnt == 100000) cnt = 0;
                                    }

                                    rdr.Close();
                                    rdr = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,dmsreason,Orphans");
                        }
                    // Foreign key: salestage --> dmsstage
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fields.Contains("salestage"))
                        {
                            // salestage must also be non-empty in the scan. Here a non-empty value
                            // must also match a dmsstage.code.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,dmsstage,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var fieldsIntable = Database.GetAllFieldNames("dmsstage", "dmsproj");
                            if (fieldsIntable.Contains("code"))
                            {
                                var rdr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmsproj child LEFT OUTER JOIN dmsstage parent on child.salestage == parent.code where IsNull(parent.code) and (child.salestage != \"\") ", "dmsproj");
                                if (rdr != null)
                                {
                                    var cnt = 0;
                                    while (rdr.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Referential integrity issue. No matching record can be found in 'dmsstage' for foreign key '" + rdr["salestage"].ToKeyDisplayText() + "'", "sprojid", "Sales Project ID", (cnt == 0));
                                        cnt++;
                                        if (cnt == 100000) cnt = 0;
                                    }

                                    rdr.Close();
                                    rdr = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,dmsstage,Orphans");
                        }
                    // Foreign key: saletype --> dmstype
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fields.Contains("saletype"))
                        {
                            // Like reason, saletype is checked only here, against dmstype.code,
                            // and empty strings are excluded.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.dmsproj,dmstype,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var fieldsIntable = Database.GetAllFieldNames("dmstype", "dmsproj");
                            if (fieldsIntable.Contains("code"))
                            {
                                var rdr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmsproj child LEFT OUTER JOIN dmstype parent on child.saletype == parent.code where IsNull(parent.code) and (child.saletype != \"\") ", "dmsproj");
                                if (rdr != null)
                                {
                                    var cnt = 0;
                                    while (rdr.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("dmsproj", rdr, "Referential integrity issue. No matching record can be found in 'dmstype' for foreign key '" + rdr["saletype"].ToKeyDisplayText() + "'", "sprojid", "Sales Project ID", (cnt == 0));
                                        cnt++;
                                        if (cnt == 100000) cnt = 0;
                                    }

                                    rdr.Close();
                                    rdr = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,dmstype,Orphans");
                        }

                    // This end entry is logged once after the four key checks, whether or not any
                    // of them ran or the process was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmsproj,Orphans");
                }
            }

            // This runs even when dmsproj does not exist, so the LogPhaseStart at the top of the
            // method is always matched.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
