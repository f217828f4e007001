/*
 * Scans the dmserv table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback. The column names are read once, and three lists are built from the
 * columns that exist and the rules DoCheckRule enables: columns to read as decimals, date columns,
 * and columns that get empty-value or range checks. One forward pass over every row then logs
 * unreadable decimals, dates before 1899, empty required values and out-of-range numbers. For the
 * empty-value checks, findings on rows whose state is "2" are downgraded to warnings. A second
 * query, run only under the Duplicate rule, lists id values that occur more than once, and each
 * stage is wrapped in start and end timing calls.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the dmserv checks in a fixed order: first the row-by-row invalid-value scan, then
        /// the duplicate-id query. It returns nothing, and every finding goes to
        /// HealthCheckerFeedback. The LogPhaseStart at the top is matched by the LogPhaseEnd at the
        /// bottom whether or not the table exists, so the phase is closed on every path that does
        /// not throw.
        /// </summary>
        private void ValidateTable_dmserv()
        {
            #region NO TEST
            // Table dmserv
            HealthCheckerFeedback.LogPhaseStart("Table dmserv", "dmserv", "Service Contracts");
            // A missing table is not reported as a problem here; control skips straight to
            // LogPhaseEnd, so the log shows the phase with no findings.
            if (Database.DoesTableExist("dmserv"))
            {
                // This name array drives everything below. Each list entry is added only if its
                // column is present, so a table with fewer columns gets fewer checks rather than
                // failing on a missing column. The positions that GetArrayIndex takes from this
                // array are later used as ordinals into the SELECT * reader, so the code depends
                // on the reader returning columns in the same order as this array.
                string[] _FieldNames = Database.GetAllFieldNames("dmserv", "");

                // Columns whose value is pulled from each row only to see whether the provider can
                // produce it at all. Every entry is gated on the Decimal rule, so with that rule
                // off this list stays empty and no read-failure checks or batch messages happen.
                List<string> _Decimal = new List<string>();
                // Membership depends only on the Decimal rule and on whether the column exists.
                // With the rule on and all of them present, the list holds eighteen columns,
                // several of which (servid, contid, ownerid, createdid, sigid, sgroupid,
                // resellerid) get no other per-row check.
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("id")) _Decimal.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("discper")) _Decimal.Add("discper");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("servid")) _Decimal.Add("servid");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("contid")) _Decimal.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("invno")) _Decimal.Add("invno");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("delnote")) _Decimal.Add("delnote");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("value")) _Decimal.Add("value");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("ownerid")) _Decimal.Add("ownerid");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("createdid")) _Decimal.Add("createdid");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("sigid")) _Decimal.Add("sigid");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("sgroupid")) _Decimal.Add("sgroupid");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("cost")) _Decimal.Add("cost");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("manhours")) _Decimal.Add("manhours");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("manreq")) _Decimal.Add("manreq");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("jid")) _Decimal.Add("jid");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("multiplier")) _Decimal.Add("multiplier");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("rid")) _Decimal.Add("rid");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && _FieldNames.Contains("resellerid")) _Decimal.Add("resellerid");

                // Date columns are stored as (position, name) pairs. The position feeds the typed
                // reads by ordinal in the loop, and the name appears only in messages. Each entry
                // is gated on the DateTime rule.
                List<KeyValuePair<int, string>> _DateTime = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && _FieldNames.Contains("datecreated")) _DateTime.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && _FieldNames.Contains("datemodified")) _DateTime.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && _FieldNames.Contains("startdate")) _DateTime.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("startdate"), "startdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && _FieldNames.Contains("renewdate")) _DateTime.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("renewdate"), "renewdate"));

                // Besides id, datecreated, datemodified and state, which are tested for empty
                // values, this list also carries the ten columns that get only range checks. In
                // effect it is the set of columns handled by the switch below. It is not gated on
                // any rule here, because each switch case tests its own rules row by row.
                List<KeyValuePair<int, string>> _NotNullable = new List<KeyValuePair<int, string>>();
                if (_FieldNames.Contains("id")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("id"), "id"));
                if (_FieldNames.Contains("datecreated")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (_FieldNames.Contains("datemodified")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state appears here so that its own emptiness can be checked. The historical test
                // in the loop reads state by name and depends only on the column existing, not on
                // this entry.
                if (_FieldNames.Contains("state")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("state"), "state"));
                if (_FieldNames.Contains("discper")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("discper"), "discper"));
                if (_FieldNames.Contains("invno")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("invno"), "invno"));
                if (_FieldNames.Contains("delnote")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("delnote"), "delnote"));
                if (_FieldNames.Contains("value")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("value"), "value"));
                if (_FieldNames.Contains("cost")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("cost"), "cost"));
                if (_FieldNames.Contains("manhours")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("manhours"), "manhours"));
                if (_FieldNames.Contains("manreq")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("manreq"), "manreq"));
                if (_FieldNames.Contains("jid")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("jid"), "jid"));
                if (_FieldNames.Contains("multiplier")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("multiplier"), "multiplier"));
                if (_FieldNames.Contains("rid")) _NotNullable.Add(new KeyValuePair<int, string>(_FieldNames.GetArrayIndex("rid"), "rid"));

                // The third list is filled regardless of rules, so the scan runs whenever the
                // table has any of its columns, even if every rule is off. Only a table with none
                // of those columns and no enabled decimal or date checks skips the scan.
                if (_Decimal.Count > 0 || _DateTime.Count > 0 || _NotNullable.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, so the two calls
                    // time the whole read, including a scan that ends through cancellation or a
                    // null reader.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmserv,Summary,Invalid values");
                    // Every column of every row is read in one forward-only pass, and all checks
                    // for a row run before the next Read moves the cursor. A null reader means no
                    // rows are checked, but the end-time entry is still written below.
                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmserv]", "dmserv", "");
                    if (dr != null)
                    {
                        // _Progress and _BatchCount drive the periodic batch message. FirstProblem
                        // starts true and is cleared by the first finding that uses it, so it
                        // tells the feedback log whether a finding is the first of this scan.
                        int _Progress = 0;
                        bool FirstProblem = true;
                        int _BatchCount = 0;
                        string _Value = string.Empty;
                        // Cancellation is tested before each row is fetched. A cancelled run
                        // therefore stops at a row boundary and falls through to Close and
                        // LogEndTime instead of leaving the method early.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Check the decimal fields can be cast as a decimal
                            List<string> _ErrList = new List<string>();
                            // _ErrList is rebuilt for every row and collects the columns whose
                            // read failed with InvalidOperationException. The switch further down
                            // skips those columns for this row, so an unreadable value is neither
                            // read again by a typed getter nor reported a second time.
                            foreach (string _Field in _Decimal)
                            {
                                try
                                {
                                    // Indexing by name and calling ToString forces the provider to
                                    // turn the stored value into a .NET object. A stored number
                                    // the provider cannot convert shows up here as an exception,
                                    // one column at a time, instead of aborting the later typed
                                    // reads.
                                    _Value = dr[_Field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's own message prefix picks out the case of a
                                    // decimal too large to convert, which gets a plain-language
                                    // explanation. Any other InvalidOperationException is logged
                                    // with its message text. Because the match is on wording, a
                                    // message with a different prefix falls into the generic
                                    // branch.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmserv", dr, "Cannot read value from 'dmserv." + _Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstProblem);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmserv", dr, "Cannot read value from 'dmserv." + _Field + "'. Reason: " + ex.Message + ".", "id", "Id", FirstProblem);
                                    // Only this handler adds the column to _ErrList. A failure
                                    // caught by the general handler below is logged, but that
                                    // column still goes through its switch case for the same row.
                                    _ErrList.Add(_Field);
                                    FirstProblem = false;
                                    // Do not continue so we can report all the 'can't read' field values
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message. The loop
                                    // then moves on to the next decimal column, so one bad column
                                    // does not hide problems in the others.
                                    HealthCheckerFeedback.LogTableError("dmserv", dr, "Cannot read value from 'dmserv." + _Field + "'. Reason: " + ex.Message + ".", "id", "Id", FirstProblem);
                                    FirstProblem = false;
                                    // Do not continue so we can report all the 'can't read' field values
                                }
                                // The counter advances once per decimal column read, not once per
                                // row, so the spacing of batch messages depends on how many
                                // decimal columns exist. With all eighteen present, 100000 / 18
                                // gives a message roughly every 5,556 rows; with the Decimal rule
                                // off, no batch message appears.
                                _Progress++;
                                if (_Progress == 100000)
                                {
                                    _BatchCount++;
                                    // _BatchCount is never reset, so the batch numbers run 1, 2, 3
                                    // and onward across the whole scan, while _Progress returns to
                                    // zero after each message.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {_BatchCount}");
                                    _Progress = 0;
                                }
                            }
                            // Check Dates are valid
                            foreach (KeyValuePair<int, string> _Field in _DateTime)
                            {
                                // Check the values have been read from the table
                                // Empty dates were crashing the code before, this accounts for them now though
                                if (!dr.IsDBNull(_Field.Key) && dr.GetDateTime(_Field.Key).Year < 1899)
                                {
                                    // The IsDBNull test runs first, so GetDateTime is never called
                                    // on a null. A year before 1899 marks a date as suspect, and
                                    // 1753, the earliest year SQL Server's datetime type accepts,
                                    // splits errors from warnings. For example, a startdate in
                                    // 1820 gives a warning, one in 1700 gives an error, and any
                                    // date in 1899 or later passes silently.
                                    DateTime _DateValue = dr.GetDateTime(_Field.Key);
                                    // Unlike the other findings, both date messages pass true as
                                    // the first-problem argument and leave FirstProblem unchanged.
                                    // A date finding therefore never counts as the scan's first
                                    // problem for the findings that follow it.
                                    if (_DateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmserv", dr, "Invalid date '" + _DateValue.ToString("dd/MM/yyyy") + "' in field '" + _Field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, "Suspect date '" + _DateValue.ToString("dd/MM/yyyy") + "' in field '" + _Field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Is this a historical record, if so then settings for NotNullable blanks are ignored
                            bool _IsHistorical = _FieldNames.Contains("state") && dr["state"].ToString() == "2";

                            // Check not nullable fields are not empty
                            foreach (KeyValuePair<int, string> _Field in _NotNullable)
                            {
                                // Columns that could not be read for this row are skipped; every
                                // other entry reaches the switch, which dispatches on the column
                                // name. A column added to the list without a matching case would
                                // pass through silently, since there is no default branch.
                                if (!_ErrList.Contains(_Field.Value))
                                {
                                    // The cases fall into three groups. id, datecreated,
                                    // datemodified and state use the NotNullable rule and can be
                                    // downgraded for historical rows. The ten numeric columns use
                                    // the two range rules, and each of those bound checks is
                                    // skipped when the value is null or exactly zero.
                                    switch (_Field.Value)
                                    {
                                        // A null id is always reported, while an id of 0 is
                                        // reported only outside a pre-migration check. For
                                        // example, id 0 in a normal check gives a warning on a row
                                        // with state 2 and an error on any other row. The same 0
                                        // in a pre-migration check gives nothing, but a null id is
                                        // still reported there.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullable))
                                            {
                                                // Check they have a value
                                                // For some default data records id=0 is valid
                                                // Also skip if this is a pre-migration check, the required changes are outside the control of the database authors
                                                if (dr.IsDBNull(_Field.Key) || (dr.GetInt32Safe(_Field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // The historical flag changes only the severity; the
                                                    // message text, key column and first-problem
                                                    // handling are the same either way.
                                                    if (_IsHistorical)
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, "Field 'dmserv.id' value is empty but should have a value", "id", "Id", FirstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, "Field 'dmserv.id' value is empty but should have a value", "id", "Id", FirstProblem);
                                                    // Each finding clears FirstProblem after logging it.
                                                    // Only the earliest finding of the scan, not
                                                    // counting date findings, goes out with the flag
                                                    // set.
                                                    FirstProblem = false;
                                                }
                                            }
                                            break;
                                        // datecreated counts as empty when it is null or equal to
                                        // VariantBlankDate. This case runs under the NotNullable
                                        // rule, so the column is tested even when the DateTime
                                        // rule is off and it is missing from the date list.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullable))
                                            {
                                                // Check they have a value
                                                if (dr.IsDBNull(_Field.Key) || dr.GetDateTime(_Field.Key) == VariantBlankDate)
                                                {
                                                    if (_IsHistorical)
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, "Field 'dmserv.datecreated' value is empty but should have a value", "id", "Id", FirstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, "Field 'dmserv.datecreated' value is empty but should have a value", "id", "Id", FirstProblem);
                                                    FirstProblem = false;
                                                }
                                            }
                                            break;
                                        // Same test and severity rules as datecreated, applied to
                                        // the modification date.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullable))
                                            {
                                                // Check they have a value
                                                if (dr.IsDBNull(_Field.Key) || dr.GetDateTime(_Field.Key) == VariantBlankDate)
                                                {
                                                    if (_IsHistorical)
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, "Field 'dmserv.datemodified' value is empty but should have a value", "id", "Id", FirstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, "Field 'dmserv.datemodified' value is empty but should have a value", "id", "Id", FirstProblem);
                                                    FirstProblem = false;
                                                }
                                            }
                                            break;
                                        // state counts as empty when it is null or when
                                        // GetInt16Safe reads it as 0. The historical flag comes
                                        // from the same column, compared as text with "2", so a
                                        // state of 2 is both historical and non-empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNullable))
                                            {
                                                // Check they have a value
                                                if (dr.IsDBNull(_Field.Key) || dr.GetInt16Safe(_Field.Key) == 0)
                                                {
                                                    if (_IsHistorical)
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, "Field 'dmserv.state' value is empty but should have a value", "id", "Id", FirstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, "Field 'dmserv.state' value is empty but should have a value", "id", "Id", FirstProblem);
                                                    FirstProblem = false;
                                                }
                                            }
                                            break;
                                        // For discper, each bound is checked only if its own rule
                                        // is on and the value is not null, and a value of exactly
                                        // 0 is never compared. Breaches give warnings, not errors:
                                        // below -99999 or above 999999. For example, 1000000 is
                                        // flagged as too large, while -50000 and 0 pass.
                                        case "discper":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum
                                                // Note: myGlobal.DbTypeDecimal(9,5), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    // _DecVal supplies the zero test and the number
                                                    // shown in the message. The bound comparison itself
                                                    // is made by FieldValueIsLess on the reader column
                                                    // at this ordinal.
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -99999M;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.discper' value '{_DecVal}' is less than the expected minimum value '{_DecMin}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            // The upper bound is checked separately, under its own
                                            // rule and with a fresh read of the value. The two
                                            // bounds are not mirror images of each other (999999
                                            // against -99999), so a change to one does not imply
                                            // the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum
                                                // Note: myGlobal.DbTypeDecimal(9,5), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMax = 999999M;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.discper' value '{_DecVal}' is greater than the expected maximum value '{_DecMax}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For invno, a breach is logged as an error rather than a
                                        // warning, and the message describes the bound as the
                                        // allowed limit for the field. The accepted range is
                                        // -999999 to 9999999, so 12345678 and -1000000 each give
                                        // an error, and 0 is never compared.
                                        case "invno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum, this would cause database corruption
                                                // Note: myGlobal.DbTypeDecimal(7,0), so assume that as min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -999999M;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, $"Field 'dmserv.invno' value '{_DecVal}' is less than the allowed minimum value '{_DecMin}' that should be stored in the database field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum, this would cause database corruption
                                                // Note: myGlobal.DbTypeDecimal(7,0), so assume that as min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    // A value exactly equal to the bound is not
                                                    // reported, assuming FieldValueIsGreater tests
                                                    // strictly greater; 9999999 itself passes the check.
                                                    decimal _DecMax = 9999999M;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, $"Field 'dmserv.invno' value '{_DecVal}' is greater than the allowed maximum value '{_DecMax}' that should be stored in the database field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // delnote uses the same bounds, severity and zero and null
                                        // skipping as invno, with its own column name in the
                                        // messages.
                                        case "delnote":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum, this would cause database corruption
                                                // Note: myGlobal.DbTypeDecimal(7,0), so assume that as min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -999999M;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, $"Field 'dmserv.delnote' value '{_DecVal}' is less than the allowed minimum value '{_DecMin}' that should be stored in the database field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum, this would cause database corruption
                                                // Note: myGlobal.DbTypeDecimal(7,0), so assume that as min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMax = 9999999M;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, $"Field 'dmserv.delnote' value '{_DecVal}' is greater than the allowed maximum value '{_DecMax}' that should be stored in the database field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For value, breaches give warnings, and the expected
                                        // range is -99999999999 to 999999999999. For example,
                                        // 1000000000000 gives a warning, while a large but
                                        // in-range amount such as 5000000000 passes.
                                        case "value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum
                                                // Note: myGlobal.DbTypeDecimal(13,2), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    // The literal has no M suffix, so it is a long
                                                    // constant converted implicitly to decimal; that
                                                    // conversion is exact at this size, so the bound is
                                                    // exactly as written.
                                                    decimal _DecMin = -99999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.value' value '{_DecVal}' is less than the expected minimum value '{_DecMin}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum
                                                // Note: myGlobal.DbTypeDecimal(13,2), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMax = 999999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.value' value '{_DecVal}' is greater than the expected maximum value '{_DecMax}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // cost has the same bounds, warning severity and null and
                                        // zero skipping as value.
                                        case "cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum
                                                // Note: myGlobal.DbTypeDecimal(13,2), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -99999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.cost' value '{_DecVal}' is less than the expected minimum value '{_DecMin}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum
                                                // Note: myGlobal.DbTypeDecimal(13,2), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMax = 999999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.cost' value '{_DecVal}' is greater than the expected maximum value '{_DecMax}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // manhours has the same bounds and warning severity as
                                        // value and cost, with its own column name in the
                                        // messages.
                                        case "manhours":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum
                                                // Note: myGlobal.DbTypeDecimal(13,2), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -99999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.manhours' value '{_DecVal}' is less than the expected minimum value '{_DecMin}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum
                                                // Note: myGlobal.DbTypeDecimal(13,2), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMax = 999999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.manhours' value '{_DecVal}' is greater than the expected maximum value '{_DecMax}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // manreq has the same bounds and warning severity as
                                        // value, cost and manhours.
                                        case "manreq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum
                                                // Note: myGlobal.DbTypeDecimal(13,2), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -99999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.manreq' value '{_DecVal}' is less than the expected minimum value '{_DecMin}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum
                                                // Note: myGlobal.DbTypeDecimal(13,2), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMax = 999999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.manreq' value '{_DecVal}' is greater than the expected maximum value '{_DecMax}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For jid, breaches are logged as errors, and the accepted
                                        // range is -999999999 to 9999999999. For example,
                                        // -1000000000 gives an error, while 123456 passes.
                                        case "jid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum, this would cause database corruption
                                                // Note: myGlobal.DbTypeDecimal(9,0), so assume that as min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, $"Field 'dmserv.jid' value '{_DecVal}' is less than the allowed minimum value '{_DecMin}' that should be stored in the database field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum, this would cause database corruption
                                                // Note: myGlobal.DbTypeDecimal(9,0), so assume that as min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    // 9999999999 is beyond the range of int, so the
                                                    // literal is typed as long and converted exactly to
                                                    // decimal; this bound and the minimum above are not
                                                    // mirror images.
                                                    decimal _DecMax = 9999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, $"Field 'dmserv.jid' value '{_DecVal}' is greater than the allowed maximum value '{_DecMax}' that should be stored in the database field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // For multiplier, breaches give warnings, and the expected
                                        // range is -9999 to 99999. For example, 100000 and -10000
                                        // each give a warning, while 2.5 and 0 pass.
                                        case "multiplier":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum
                                                // Note: myGlobal.DbTypeDecimal(9,4), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -9999;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.multiplier' value '{_DecVal}' is less than the expected minimum value '{_DecMin}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum
                                                // Note: myGlobal.DbTypeDecimal(9,4), so assume that for min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMax = 99999;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmserv", dr, $"Field 'dmserv.multiplier' value '{_DecVal}' is greater than the expected maximum value '{_DecMax}' for this field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // rid uses the same bounds and error severity as jid, with
                                        // its own column name in the messages.
                                        case "rid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanExpectedMinimum))
                                            {
                                                // Check if less than minimum, this would cause database corruption
                                                // Note: myGlobal.DbTypeDecimal(9,0), so assume that as min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMin = -999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsLess(_Field.Key, _DecMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, $"Field 'dmserv.rid' value '{_DecVal}' is less than the allowed minimum value '{_DecMin}' that should be stored in the database field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanExpectedMaximum))
                                            {
                                                // Check if greater than maximum, this would cause database corruption
                                                // Note: myGlobal.DbTypeDecimal(9,0), so assume that as min and max value
                                                if (!dr.IsDBNull(_Field.Key))
                                                {
                                                    decimal _DecVal = dr.GetDecimalSafe(_Field.Key);
                                                    decimal _DecMax = 9999999999;
                                                    if (_DecVal != 0 && dr.FieldValueIsGreater(_Field.Key, _DecMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmserv", dr, $"Field 'dmserv.rid' value '{_DecVal}' is greater than the allowed maximum value '{_DecMax}' that should be stored in the database field", "id", "Id", FirstProblem);
                                                        FirstProblem = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed here whether the loop ended because the rows ran
                        // out or because the run was cancelled.
                        dr.Close();
                        dr = null;
                    }
                    // This runs even when the reader came back null, so the start and end timing
                    // entries for the scan stay paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmserv,Summary,Invalid values");
                }

                // The duplicate check needs the Duplicate rule. Inside, it is also skipped for a
                // cancelled run, for a pre-migration check, and for a table without an id column.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    #region Duplicate

                    // The timer starts before the cancellation, pre-migration and id tests, so a
                    // duplicate check skipped for those reasons still writes a start entry and the
                    // matching end entry.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmserv,Summary,Duplicates");
                    // Check primary key(s) for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && _FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per id that occurs more than once, so an id 17
                        // stored three times yields one row and one error, not three. GROUP BY
                        // puts all null ids in a single group, so several null ids are reported as
                        // one duplicate.
                        SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmserv] GROUP BY [id] HAVING count(*) > 1", "dmserv", "");
                        if (dr != null)
                        {
                            int _Progress = 0;
                            // This loop does not test for cancellation; once the duplicate query
                            // returns, every duplicate row it finds is logged.
                            while (dr.Read())
                            {
                                // The first-problem flag is true whenever _Progress is 0. That
                                // holds for the first duplicate row and again after each run of
                                // 100000 rows, because the counter wraps, so rows 1 and 100001 are
                                // both sent as first. This flag is independent of the scan's
                                // FirstProblem.
                                HealthCheckerFeedback.LogTableError("dmserv", dr, $"Duplicate values '{dr.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", _Progress == 0);
                                _Progress++;
                                if (_Progress == 100000)
                                    _Progress = 0;
                            }
                            // The duplicate reader is closed once all of its rows have been
                            // logged.
                            dr.Close();
                            dr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmserv,Summary,Duplicates");

                    #endregion Duplicate
                }
            }
            // Reached on every path that does not throw, whether or not the table exists and
            // whatever checks ran, closing the phase opened at the top.
            HealthCheckerFeedback.LogPhaseEnd();
            #endregion NO TEST
        }
    }
}
