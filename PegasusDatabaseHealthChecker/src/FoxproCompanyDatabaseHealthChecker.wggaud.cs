using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the wggaud table in two passes: a row scan for unreadable identity values, old or
        /// invalid dates, empty required fields and out-of-range numbers, then a grouped query for
        /// duplicate id values. Each pass is timed, and the scan stops between rows once the user
        /// cancels.
        /// </summary>
        private void ValidateTable_wggaud()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wggaud", "wggaud", "DPS Audit");

            if (Database.DoesTableExist("wggaud"))
            {
                var fieldNames = Database.GetAllFieldNames("wggaud", "");

                var identityFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.TableIdentity) && fieldNames.Contains("id")) identityFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.TableIdentity) && fieldNames.Contains("wgd_norec")) identityFields.Add("wgd_norec");
                if (DoCheckRule(HealthCheckerRuleTypes.TableIdentity) && fieldNames.Contains("wgd_highw")) identityFields.Add("wgd_highw");

                var dateFields = new List<KeyValuePair<int, string>>();
                // The stored key is the column ordinal in the reader, not in fieldNames. The query
                // puts recno in column 0 ahead of "*", so every table column shifts right by one;
                // a field at index 3 in fieldNames is read at ordinal 4. Dropping the + 1 or
                // changing the select list would make every date and empty check read the wrong
                // column.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDateAndTime) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDateAndTime) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldInvalidDateAndTime) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                var emptyInvalidFields = new List<KeyValuePair<int, string>>();
                // The empty-value and range checks are listed by presence alone; their rule flags
                // are tested per row inside the switch. That lets the loop skip any field already
                // recorded as unreadable by the identity pass.
                if (fieldNames.Contains("id")) emptyInvalidFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) emptyInvalidFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) emptyInvalidFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) emptyInvalidFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("wgd_norec")) emptyInvalidFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wgd_norec") + 1, "wgd_norec"));
                if (fieldNames.Contains("wgd_highw")) emptyInvalidFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wgd_highw") + 1, "wgd_highw"));

                // The scan only runs when at least one check has a column to look at. A table with
                // none of these fields, or with every relevant rule turned off, skips straight to
                // the duplicate phase.
                if (identityFields.Count > 0 || dateFields.Count > 0 || emptyInvalidFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC." + "Table.wggaud" + ",Summary,Invalid values");

                    // RecNo() is added as the first column so rows can be reported by physical
                    // record number. This is the reason the ordinals above are offset by one.
                    var Reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wggaud", "wggaud", "");
                    // A null reader skips the scan but still logs the end time, so the start and
                    // end timing entries stay paired.
                    if (Reader != null)
                    {
                        var _recordCount = 0;
                        // Stays true until the first reported problem. Each log call gets it so
                        // the feedback can tell the first error of the table apart from later
                        // ones. The date checks below always pass true instead.
                        var _isFirstError = true;
                        var _batches = 0;
                        var _value = string.Empty;

                        // Cancellation is checked before each Read, so a cancelled run stops
                        // between rows and never partway through one.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && Reader.Read())
                        {
                            // Holds the fields that threw on read in this row, so later checks
                            // skip them instead of failing a second time on the same value.
                            var _readErrorAlready = new List<string>();

                            foreach (var fieldName in identityFields)
                            {
                                try
                                {
                                    _value = Reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException operationExc)
                                {
                                    // A value too large for its Decimal column fails with this
                                    // provider message. It is reported as an overflow rather than
                                    // with the raw text. Only this exception type marks the field
                                    // in _readErrorAlready; other exceptions are logged but the
                                    // field is still checked later.
                                    if (operationExc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                            "Cannot read value from 'wggaud." + fieldName +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Unique ID", _isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                            "Cannot read value from 'wggaud." + fieldName + "'. Reason: " + operationExc.Message + ".",
                                            "id", "Unique ID", _isFirstError);

                                    _readErrorAlready.Add(fieldName);
                                    _isFirstError = false;
                                }
                                catch (Exception exc)
                                {
                                    HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                        "Cannot read value from 'wggaud." + fieldName + "'. Reason: " + exc.Message + ".",
                                        "id", "Unique ID", _isFirstError);
                                    _isFirstError = false;
                                }

                                // This count and the batch message advance once per identity field
                                // read, not once per row. With three identity fields a batch
                                // message appears about every 33,334 rows. With no identity fields
                                // there are no batch messages at all.
                                _recordCount += 1;
                                if (_recordCount == 100000)
                                {
                                    _batches += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", _batches));
                                    _recordCount = 0;
                                }

                            }

                            foreach (var dateField in dateFields)
                            {
                                // Years 1753 to 1898 only produce a warning; anything earlier is
                                // an error. 1753 is the earliest year SQL Server's datetime type
                                // can hold. A value in 1899 or later passes silently.
                                if (!Reader.IsDBNull(dateField.Key) && Reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    var invDate = Reader.GetDateTime(dateField.Key);
                                    if (invDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                        "Invalid date '" + invDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.",
                                        "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wggaud", Reader,
                                        "Suspect date '" + invDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.",
                                        "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads "2" has its empty-field problems logged as
                            // warnings instead of errors. This applies only to the id,
                            // datecreated, datemodified and state checks.
                            var _canGotoEnd = fieldNames.Contains("state") && (Reader["state"].ToString() == "2");

                            foreach (var fieldName in emptyInvalidFields)
                            {
                                if (!_readErrorAlready.Contains(fieldName.Value))
                                {
                                    switch (fieldName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A zero id counts as empty, except in a
                                                // pre-migration check, where only a null id is
                                                // reported.
                                                if (Reader.IsDBNull(fieldName.Key) || (Reader.GetDecimalSafe(fieldName.Key) == 0M && !IsPreMigrationHealthCheck))
                                                {
                                                    if (_canGotoEnd)
                                                        HealthCheckerFeedback.LogTableWarning("wggaud", Reader,
                                                        "Field 'wggaud.id' value is empty but should have a value",
                                                        "id", "Unique ID", _isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                                        "Field 'wggaud.id' value is empty but should have a value",
                                                        "id", "Unique ID", _isFirstError);

                                                    _isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // VariantBlankDate is the value a blank date reads
                                                // back as, so it is treated the same as null.
                                                if (Reader.IsDBNull(fieldName.Key) || Reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (_canGotoEnd)
                                                        HealthCheckerFeedback.LogTableWarning("wggaud", Reader,
                                                        "Field 'wggaud.datecreated' value is empty but should have a value",
                                                        "id", "Unique ID", _isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                                        "Field 'wggaud.datecreated' value is empty but should have a value",
                                                        "id", "Unique ID", _isFirstError);

                                                    _isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                if (Reader.IsDBNull(fieldName.Key) || Reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (_canGotoEnd)
                                                        HealthCheckerFeedback.LogTableWarning("wggaud", Reader,
                                                        "Field 'wggaud.datemodified' value is empty but should have a value",
                                                        "id", "Unique ID", _isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                                        "Field 'wggaud.datemodified' value is empty but should have a value",
                                                        "id", "Unique ID", _isFirstError);

                                                    _isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A state of 0 counts as empty.
                                                if (Reader.IsDBNull(fieldName.Key) || Reader.GetInt16Safe(fieldName.Key) == 0)
                                                {
                                                    if (_canGotoEnd)
                                                        HealthCheckerFeedback.LogTableWarning("wggaud", Reader,
                                                        "Field 'wggaud.state' value is empty but should have a value",
                                                        "id", "Unique ID", _isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                                        "Field 'wggaud.state' value is empty but should have a value",
                                                        "id", "Unique ID", _isFirstError);

                                                    _isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "wgd_norec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    var val = Reader.GetDecimalSafe(fieldName.Key);
                                                    var min = new decimal(-9999);

                                                    // A zero value is never reported as out of range,
                                                    // whatever the limits. The comparison is done by
                                                    // FieldValueIsLess on the reader column and not on
                                                    // val, so val only feeds the message text.
                                                    if (val != 0M && Reader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                                        string.Format("Field 'wggaud.wgd_norec' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", val),
                                                        "id", "Unique ID", _isFirstError);

                                                        _isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    var val = Reader.GetDecimalSafe(fieldName.Key);
                                                    // wgd_norec is allowed from -9999 to 99999
                                                    // inclusive. For example, 100000 is reported as too
                                                    // large and -10000 as too small.
                                                    var max = new decimal(99999);

                                                    if (val != 0M && Reader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                                        string.Format("Field 'wggaud.wgd_norec' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", val),
                                                        "id", "Unique ID", _isFirstError);

                                                        _isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wgd_highw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValues))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    var val = Reader.GetDecimalSafe(fieldName.Key);
                                                    var min = new decimal(-999999999);

                                                    if (val != 0M && Reader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                                        string.Format("Field 'wggaud.wgd_highw' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", val),
                                                        "id", "Unique ID", _isFirstError);

                                                        _isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValues))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    var val = Reader.GetDecimalSafe(fieldName.Key);
                                                    // wgd_highw is allowed from -999999999 to
                                                    // 9999999999. The maximum has one more digit than
                                                    // the minimum's magnitude, so the range is not
                                                    // symmetric.
                                                    var max = new decimal(9999999999);

                                                    if (val != 0M && Reader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                                        string.Format("Field 'wggaud.wgd_highw' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", val),
                                                        "id", "Unique ID", _isFirstError);

                                                        _isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    } // Case
                                } // If Not _ReadErrorAlready.Contains(fieldName.Value)
                            }
                        }

                        // The reader is closed before the duplicate query opens a second one on
                        // the same table.
                        Reader.Close();
                        Reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC." + "Table.wggaud" + ",Summary,Invalid values");
                }

                // The duplicate phase logs its start and end times even when it is skipped by
                // cancellation, by a pre-migration check, or because there is no id column. Only
                // the query itself is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC." + "Table.wggaud" + ",Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each returned row is one id value that occurs more than once, so
                            // each duplicated id is reported once however many copies it has.
                            var Reader = Database.GetDataReader("SELECT id, count(*) FROM wggaud GROUP BY id HAVING count(*) > 1", "wggaud", "");
                            if (Reader != null)
                            {
                                var _recordCount = 0;
                                // This loop does not check for cancellation; it always reads every
                                // duplicate group.
                                while (Reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("wggaud", Reader,
                                    "Duplicate values '" + Reader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Unique ID", _recordCount == 0);

                                    _recordCount += 1;
                                    if (_recordCount == 100000) _recordCount = 0;
                                }
                                Reader.Close();
                                Reader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC." + "Table.wggaud" + ",Summary,Duplicates");
                }
            }

            // Runs whether or not the table exists, so every phase start logged at the top has a
            // matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
