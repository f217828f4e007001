using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for the company database. The method shown validates the nfact table. It
    /// reads every record once for value checks, then runs grouped queries for duplicate keys.
    /// Every finding goes to HealthCheckerFeedback as an error or a warning tied to a record.
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks table nfact in three stages. First it builds the lists of columns to check from
        /// the columns that actually exist. Then it scans every record for unreadable decimals, old
        /// dates, empty required fields and out-of-range period values. Last it looks for duplicate
        /// nf_fact and id values. A column the table lacks is skipped by every stage, and its
        /// absence is never reported.
        /// </summary>
        private void ValidateTable_nfact()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. The pair is logged
            // even when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table nfact", "nfact", "Factors");

            // When the table is missing, nothing else is checked and the absence itself is not
            // reported.
            if (this.Database.DoesTableExist("nfact"))
            {
                // Every later step tests this list before touching a column by name. So the reader
                // is never asked for a column the table does not have.
                var fieldNames = this.Database.GetAllFieldNames("nfact", "");
                // Columns whose stored value is read once per record only to see whether the
                // provider can convert it. A failure here marks the field as unreadable for the
                // rest of that record.
                var decimalFields = new List<string>();

                // Every add in this block is gated on the DecimalField rule. With the rule off the
                // list stays empty and the unreadable-value pass does nothing. id plus the 24
                // period columns gives at most 25 entries.
                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("id"))
                {
                    // id is read here as well as checked for empty below. An id the provider
                    // cannot convert is reported once as unreadable and then skipped by the empty
                    // check for that record.
                    decimalFields.Add("id");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per01"))
                {
                    decimalFields.Add("nf_per01");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per02"))
                {
                    decimalFields.Add("nf_per02");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per03"))
                {
                    decimalFields.Add("nf_per03");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per04"))
                {
                    decimalFields.Add("nf_per04");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per05"))
                {
                    decimalFields.Add("nf_per05");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per06"))
                {
                    decimalFields.Add("nf_per06");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per07"))
                {
                    decimalFields.Add("nf_per07");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per08"))
                {
                    decimalFields.Add("nf_per08");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per09"))
                {
                    decimalFields.Add("nf_per09");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per10"))
                {
                    decimalFields.Add("nf_per10");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per11"))
                {
                    decimalFields.Add("nf_per11");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per12"))
                {
                    decimalFields.Add("nf_per12");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per13"))
                {
                    decimalFields.Add("nf_per13");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per14"))
                {
                    decimalFields.Add("nf_per14");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per15"))
                {
                    decimalFields.Add("nf_per15");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per16"))
                {
                    decimalFields.Add("nf_per16");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per17"))
                {
                    decimalFields.Add("nf_per17");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per18"))
                {
                    decimalFields.Add("nf_per18");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per19"))
                {
                    decimalFields.Add("nf_per19");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per20"))
                {
                    decimalFields.Add("nf_per20");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per21"))
                {
                    decimalFields.Add("nf_per21");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per22"))
                {
                    decimalFields.Add("nf_per22");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per23"))
                {
                    decimalFields.Add("nf_per23");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DecimalField) && fieldNames.Contains("nf_per24"))
                {
                    decimalFields.Add("nf_per24");
                }

                // Each key is the reader ordinal of a column and each value is the column name
                // used in messages.
                var dateFields = new List<KeyValuePair<int, string>>();

                // The very-old-date checks depend on the DateField rule. The empty checks on the
                // same two columns depend on NullField, so either can run without the other.
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldNames.Contains("datecreated"))
                {
                    // The +1 steps over the recno column that the scan query puts first. That
                    // makes the key the ordinal in the reader rather than the position in
                    // fieldNames. Example: a column at position 3 in fieldNames is read at ordinal
                    // 4.
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldNames.Contains("datemodified"))
                {
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // This list drives both the empty-value checks and the period range checks, and
                // the switch in the scan picks the check from the column name. Unlike the two
                // lists above, it is filled without testing any rule, because each case tests its
                // own rule when it runs.
                var nullFields = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                }

                // datecreated and datemodified sit in both dateFields and this list. A very old
                // date and an empty date are separate findings from separate rules.
                if (fieldNames.Contains("datecreated"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }

                if (fieldNames.Contains("datemodified"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // state is checked for empty here and is also read directly in the scan to decide
                // between error and warning for empty fields.
                if (fieldNames.Contains("state"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                }

                // nf_fact and nf_desc are the only text columns checked, and both must hold a
                // non-empty value.
                if (fieldNames.Contains("nf_fact"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_fact") + 1, "nf_fact"));
                }

                if (fieldNames.Contains("nf_desc"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_desc") + 1, "nf_desc"));
                }

                // The period columns are listed for the range checks, not for an empty check. A
                // null period value is skipped rather than reported.
                if (fieldNames.Contains("nf_per01"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per01") + 1, "nf_per01"));
                }

                if (fieldNames.Contains("nf_per02"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per02") + 1, "nf_per02"));
                }

                if (fieldNames.Contains("nf_per03"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per03") + 1, "nf_per03"));
                }

                if (fieldNames.Contains("nf_per04"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per04") + 1, "nf_per04"));
                }

                if (fieldNames.Contains("nf_per05"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per05") + 1, "nf_per05"));
                }

                if (fieldNames.Contains("nf_per06"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per06") + 1, "nf_per06"));
                }

                if (fieldNames.Contains("nf_per07"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per07") + 1, "nf_per07"));
                }

                if (fieldNames.Contains("nf_per08"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per08") + 1, "nf_per08"));
                }

                if (fieldNames.Contains("nf_per09"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per09") + 1, "nf_per09"));
                }

                if (fieldNames.Contains("nf_per10"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per10") + 1, "nf_per10"));
                }

                if (fieldNames.Contains("nf_per11"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per11") + 1, "nf_per11"));
                }

                if (fieldNames.Contains("nf_per12"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per12") + 1, "nf_per12"));
                }

                if (fieldNames.Contains("nf_per13"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per13") + 1, "nf_per13"));
                }

                if (fieldNames.Contains("nf_per14"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per14") + 1, "nf_per14"));
                }

                if (fieldNames.Contains("nf_per15"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per15") + 1, "nf_per15"));
                }

                if (fieldNames.Contains("nf_per16"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per16") + 1, "nf_per16"));
                }

                if (fieldNames.Contains("nf_per17"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per17") + 1, "nf_per17"));
                }

                if (fieldNames.Contains("nf_per18"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per18") + 1, "nf_per18"));
                }

                if (fieldNames.Contains("nf_per19"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per19") + 1, "nf_per19"));
                }

                if (fieldNames.Contains("nf_per20"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per20") + 1, "nf_per20"));
                }

                if (fieldNames.Contains("nf_per21"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per21") + 1, "nf_per21"));
                }

                if (fieldNames.Contains("nf_per22"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per22") + 1, "nf_per22"));
                }

                if (fieldNames.Contains("nf_per23"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per23") + 1, "nf_per23"));
                }

                if (fieldNames.Contains("nf_per24"))
                {
                    nullFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per24") + 1, "nf_per24"));
                }

                // nullFields ignores the rules, so a table with any of the listed columns is
                // scanned even when every rule is off. Each check then declines inside the loop
                // and nothing is reported.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || nullFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The same key is passed to LogEndTime once the scan has finished, whether or
                    // not the reader opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nfact,Summary,Invalid values");

                    // RecNo() is selected first as recno, which shifts every table column one
                    // ordinal to the right. All the +1 keys built above depend on this column
                    // staying first in the select list.
                    using (var dataReader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM nfact", "nfact", ""))
                    {
                        // A null reader skips the scan without any message, and the end time is
                        // still logged below.
                        if (dataReader != null)
                        {
                            // rowCount and batchCount only feed progress messages. isFirst starts
                            // true and is cleared by the first finding that passes it, so it is
                            // true for at most one message per record-level finding in this scan.
                            var rowCount = 0;
                            var isFirst = true;
                            var batchCount = 0;
                            var expressionFeedback = string.Empty;

                            // Cancellation is checked before each record. A cancelled run stops
                            // between records and leaves the rest of the table unchecked, with no
                            // message of its own here.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                            {
                                // Rebuilt for every record, so a field that could not be read in
                                // one record is still read and checked in the next.
                                var invalidFields = new List<string>();

                                foreach (var alphaField in decimalFields)
                                {
                                    try
                                    {
                                        // Indexing by name forces the provider to convert the
                                        // stored value. Only a thrown exception matters here, and
                                        // the resulting text is not examined.
                                        expressionFeedback = dataReader[alphaField].ToString();
                                    }
                                    catch (InvalidOperationException ex)
                                    {
                                        // The provider's message is matched by its leading text to
                                        // give a clearer report for a value too large for its
                                        // column. Any other InvalidOperationException is reported
                                        // with its own message.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        {
                                            // Read failures name the record by nf_fact so a report
                                            // can be traced to the factor code.
                                            HealthCheckerFeedback.LogTableError("nfact", dataReader,
                                                "Cannot read value from 'nfact." + alphaField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nf_fact", "Factor", isFirst);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableError("nfact", dataReader,
                                                "Cannot read value from 'nfact." + alphaField + "'. Reason: " + ex.Message + ".", "nf_fact", "Factor", isFirst);
                                        }

                                        // Recording the field here makes the empty and range
                                        // checks below skip it for this record. The same
                                        // unconvertible value is then not read a second time.
                                        invalidFields.Add(alphaField);
                                        isFirst = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        HealthCheckerFeedback.LogTableError("nfact", dataReader,
                                            "Cannot read value from 'nfact." + alphaField + "'. Reason: " + ex.Message + ".", "nf_fact", "Factor", isFirst);
                                        isFirst = false;
                                    }

                                    // The counter rises once per decimal field read, not once per
                                    // record. With all 25 decimal columns in the list, a batch
                                    // message appears every 4000 records. With the list empty, no
                                    // batch message is ever logged.
                                    rowCount++;

                                    // At 100000 the counter returns to zero, so batchCount is the
                                    // number of completed blocks of 100000 reads.
                                    if (rowCount == 100000)
                                    {
                                        batchCount++;
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                        rowCount = 0;
                                    }
                                }

                                foreach (var dateField in dateFields)
                                {
                                    // Null dates are left to the empty checks further down; only
                                    // non-null dates are tested against the year limits.
                                    if (!dataReader.IsDBNull(dateField.Key))
                                    {
                                        var date = dataReader.GetDateTime(dateField.Key);

                                        // Years from 1899 onward pass. A year before 1753 is an
                                        // error, and a year from 1753 to 1898 is a warning.
                                        // Example: 1700 gives an error, 1800 a warning and 1899
                                        // nothing.
                                        if (date.Year < 1899)
                                        {
                                            if (date.Year < 1753)
                                            {
                                                // Date findings name the record by id rather than
                                                // nf_fact. They always pass true as the last
                                                // argument and leave isFirst unchanged.
                                                HealthCheckerFeedback.LogTableError("nfact", dataReader,
                                                    "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            }
                                            else
                                            {
                                                HealthCheckerFeedback.LogTableWarning("nfact", dataReader,
                                                    "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                            }
                                        }
                                    }
                                }

                                // A record whose state reads as "2" has its empty-field findings
                                // reported as warnings instead of errors. Range findings are
                                // warnings either way. The Contains test comes first, so a table
                                // without state is never indexed by that name and every empty
                                // field there is an error.
                                var isQuotationline = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                                // Entries are visited in the order they were added, which is the
                                // order the findings for one record appear.
                                foreach (var nullField in nullFields)
                                {
                                    if (!invalidFields.Contains(nullField.Value))
                                    {
                                        switch (nullField.Value)
                                        {
                                            // Each case tests its own rule here, because the list
                                            // was built without rule tests.
                                            case "id": //Unique ID
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.NullField))
                                                {
                                                    // && binds tighter than ||. So a null id is always
                                                    // reported, while an id of zero is reported only
                                                    // outside a pre-migration check.
                                                    if (dataReader.IsDBNull(nullField.Key) || dataReader.GetDecimalSafe(nullField.Key) == 0M && !IsPreMigrationHealthCheck)
                                                    {
                                                        if (isQuotationline)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, "Field '" + "nfact.id" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("nfact", dataReader, "Field '" + "nfact.id" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }

                                                        // isFirst is cleared whether the finding went out as
                                                        // an error or as a warning.
                                                        isFirst = false;
                                                    }
                                                }
                                                break;

                                            case "datecreated": //Date Created
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.NullField))
                                                {
                                                    // A date equal to VariantBlankDate counts as empty,
                                                    // the same as a null.
                                                    if (dataReader.IsDBNull(nullField.Key) || dataReader.GetDateTime(nullField.Key) == VariantBlankDate)
                                                    {
                                                        if (isQuotationline)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, "Field '" + "nfact.datecreated" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("nfact", dataReader, "Field '" + "nfact.datecreated" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }

                                                        isFirst = false;
                                                    }
                                                }
                                                break;

                                            case "datemodified": //Date Modified
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.NullField))
                                                {
                                                    if (dataReader.IsDBNull(nullField.Key) || dataReader.GetDateTime(nullField.Key) == VariantBlankDate)
                                                    {
                                                        if (isQuotationline)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, "Field '" + "nfact.datemodified" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("nfact", dataReader, "Field '" + "nfact.datemodified" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }

                                                        isFirst = false;
                                                    }
                                                }
                                                break;

                                            case "state": //State
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.NullField))
                                                {
                                                    // A state of zero counts as empty, the same as a
                                                    // null.
                                                    if (dataReader.IsDBNull(nullField.Key) || dataReader.GetInt16Safe(nullField.Key) == 0)
                                                    {
                                                        if (isQuotationline)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, "Field '" + "nfact.state" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("nfact", dataReader, "Field '" + "nfact.state" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }

                                                        isFirst = false;
                                                    }
                                                }
                                                break;

                                            case "nf_fact": //Factor
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.NullField))
                                                {
                                                    // An empty string counts as empty, the same as a
                                                    // null.
                                                    if (dataReader.IsDBNull(nullField.Key) || dataReader.GetStringSafe(nullField.Key) == "")
                                                    {
                                                        if (isQuotationline)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, "Field '" + "nfact.nf_fact" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("nfact", dataReader, "Field '" + "nfact.nf_fact" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }

                                                        isFirst = false;
                                                    }
                                                }
                                                break;

                                            case "nf_desc": //Description
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.NullField))
                                                {
                                                    if (dataReader.IsDBNull(nullField.Key) || dataReader.GetStringSafe(nullField.Key) == "")
                                                    {
                                                        if (isQuotationline)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, "Field '" + "nfact.nf_desc" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("nfact", dataReader, "Field '" + "nfact.nf_desc" + "' value is empty but should have a value", "nf_fact", "Factor", isFirst);
                                                        }

                                                        isFirst = false;
                                                    }
                                                }
                                                break;

                                            // Period values are optional. A null is skipped and
                                            // zero is never reported, whatever the bounds.
                                            // MinMaxSmall checks only the lower bound of -9999 and
                                            // MinMaxBig only the upper bound of 99999, each under
                                            // its own rule, so either can run alone. Example:
                                            // -12000 draws a lower-bound warning and 150000 an
                                            // upper-bound warning, and neither depends on the
                                            // record's state. Every other period column follows
                                            // these same rules and bounds.
                                            case "nf_per01":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        // actualValue serves only the zero test and the
                                                        // message text. The comparison with the bound is
                                                        // made by FieldValueIsLess on the reader itself.
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per01", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        // The bound in the message is the literal text
                                                        // "99999", so a change to maxValue needs the message
                                                        // argument changed with it.
                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per01", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per02":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per02", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per02", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per03":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per03", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per03", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per04":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per04", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per04", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per05":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per05", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per05", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per06":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per06", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per06", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per07":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per07", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per07", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per08":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per08", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per08", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per09":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per09", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per09", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per10":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per10", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per10", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per11":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per11", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per11", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per12":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per12", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per12", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per13":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per13", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per13", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per14":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per14", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per14", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per15":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per15", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per15", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per16":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per16", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per16", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per17":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per17", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per17", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per18":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per18", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per18", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per19":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per19", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per19", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per20":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per20", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per20", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per21":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per21", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per21", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per22":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per22", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per22", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per23":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per23", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per23", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;

                                            case "nf_per24":
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxSmall))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var minValue = new decimal(-9999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsLess(nullField.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "nfact.nf_per24", actualValue, "-9999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }          
                                                    }
                                                }
                                                if (this.DoCheckRule(HealthCheckerRuleTypes.MinMaxBig))
                                                {
                                                    if (!dataReader.IsDBNull(nullField.Key))
                                                    {
                                                        var actualValue = dataReader.GetDecimalSafe(nullField.Key);
                                                        var maxValue = new decimal(99999);

                                                        if (actualValue != 0 && dataReader.FieldValueIsGreater(nullField.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("nfact", dataReader, string.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "nfact.nf_per24", actualValue, "99999"), "nf_fact", "Factor", isFirst);
                                                            isFirst = false;
                                                        }         
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                            }

                            dataReader.Close();
                        }
                    }

                    // Paired with the LogStartTime call before the scan, and logged even when the
                    // reader did not open or the run was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nfact,Summary,Invalid values");
                }

                // The duplicate checks run after the full scan and depend only on the Duplicates
                // rule and on which columns exist. They do not use the lists built above.
                if (this.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nfact,Summary,Duplicates");

                    // Cancellation is checked before each duplicate query but not inside its read
                    // loop, so a query once started is read to the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("nf_fact"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // One row comes back for each nf_fact value stored more than once. Each
                        // such value gives one error, however many records share it. Example:
                        // three records with the same factor code give a single message.
                        using (var dataReader = this.Database.GetDataReader("SELECT nf_fact, count(*) FROM nfact GROUP BY nf_fact HAVING count(*) > 1", "nfact", ""))
                        {
                            // A null reader skips this check without a message, and the duplicate
                            // end time is still logged.
                            if (dataReader != null)
                            {
                                var rowCount = 0;

                                while (dataReader.Read())
                                {
                                    // rowCount == 0 marks only the first duplicate message of this
                                    // query as first.
                                    HealthCheckerFeedback.LogTableError("nfact", dataReader, "Duplicate values '" + dataReader.GetExpression("nf_fact") + "' found in 'nf_fact'. This should be unique.", "nf_fact", "Factor", rowCount == 0);
                                    rowCount++;

                                    // After 100000 messages the counter returns to zero, so the
                                    // next message is marked as first again. Example: the 100001st
                                    // duplicated value is logged with true.
                                    if (rowCount == 100000)
                                    {
                                        rowCount = 0;
                                    }
                                }

                                dataReader.Close();
                            }
                        }
                    }

                    // Duplicate ids are not checked in a pre-migration check, in the same way that
                    // zero ids are not reported in the scan above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // As with nf_fact, each id value stored more than once gives one error,
                        // not one per record.
                        using (var dataReader = this.Database.GetDataReader("SELECT id, count(*) FROM nfact GROUP BY id HAVING count(*) > 1", "nfact", ""))
                        {
                            if (dataReader != null)
                            {
                                var rowCount = 0;

                                while (dataReader.Read())
                                {
                                    // These findings name the record by id rather than nf_fact.
                                    HealthCheckerFeedback.LogTableError("nfact", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCount == 0);
                                    rowCount++;

                                    if (rowCount == 100000)
                                    {
                                        rowCount = 0;
                                    }
                                }

                                dataReader.Close();
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nfact,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start, on every path through the method, including
            // when the table is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
