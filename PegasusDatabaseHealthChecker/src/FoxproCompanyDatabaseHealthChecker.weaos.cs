using System;
using System.Collections.Generic;
using System.Linq;
using OleDbDataReader = System.Data.OleDb.OleDbDataReader;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using Feedback = Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback;
    using ExtensionMethods = Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods;

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates every row of table weaos and logs each finding against the row's 'id'. Each
        /// check runs only if its rule is enabled and the field exists in this copy of the table,
        /// so a table with fewer columns is checked without failing. The table phase is always
        /// opened and closed, even when the table is missing.
        /// </summary>
        private void ValidateTable_weaos()
        {
            //weaos

            Feedback.LogPhaseStart("Table weaos", "weaos", "Emp Attach Orders");

            // When the table is absent, only the phase start and end are logged.
            if (Database.DoesTableExist("weaos"))
            {
                // The field list drives every later check. A field missing from it is skipped, not
                // reported.
                string[] _fieldList = Database.GetAllFieldNames("weaos", "");

                // These fields are read as text for each row, to find values the provider cannot
                // read at all. A field that fails here is put in _badFields so the required-value
                // and range checks below skip it for that row.
                List<string> _invalidFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("id"))
                    _invalidFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_type"))
                    _invalidFields.Add("wao_type");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_prioty"))
                    _invalidFields.Add("wao_prioty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_normrt"))
                    _invalidFields.Add("wao_normrt");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_proter"))
                    _invalidFields.Add("wao_proter");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_tottbp"))
                    _invalidFields.Add("wao_tottbp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_tcfded"))
                    _invalidFields.Add("wao_tcfded");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_tcfprt"))
                    _invalidFields.Add("wao_tcfprt");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_ttotd"))
                    _invalidFields.Add("wao_ttotd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_tadmf"))
                    _invalidFields.Add("wao_tadmf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_lcfded"))
                    _invalidFields.Add("wao_lcfded");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_lcfprt"))
                    _invalidFields.Add("wao_lcfprt");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_ltotd"))
                    _invalidFields.Add("wao_ltotd");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_ladmf"))
                    _invalidFields.Add("wao_ladmf");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_latetp"))
                    _invalidFields.Add("wao_latetp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_rsn1"))
                    _invalidFields.Add("wao_rsn1");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_rsn2"))
                    _invalidFields.Add("wao_rsn2");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValue) && _fieldList.Contains("wao_deotyp"))
                    _invalidFields.Add("wao_deotyp");


                // Each key is a reader ordinal, not a list index. The query below puts 'recno' in
                // column 0, so every table field moves one place to the right. For example, a
                // field at index 0 in _fieldList is read at ordinal 1. Dropping the "+ 1" would
                // read the neighbouring column.
                List<KeyValuePair<int, string>> _dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && _fieldList.Contains("datecreated"))
                    _dateFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && _fieldList.Contains("datemodified"))
                    _dateFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && _fieldList.Contains("wao_issudt"))
                    _dateFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_issudt") + 1, "wao_issudt"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && _fieldList.Contains("sq_crdate"))
                    _dateFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && _fieldList.Contains("sq_amdate"))
                    _dateFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "sq_amdate") + 1, "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDate) && _fieldList.Contains("wao_cmpldt"))
                    _dateFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_cmpldt") + 1, "wao_cmpldt"));


                // Same ordinal rule as the date fields: list index plus one because of the leading
                // 'recno' column. Apart from 'id', 'datecreated', 'datemodified', 'state' and
                // 'wao_ref', the switch below does not test these entries for emptiness. It
                // applies code and range checks to them instead.
                List<KeyValuePair<int, string>> _requiredFields = new List<KeyValuePair<int, string>>();
                if (_fieldList.Contains("id"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "id") + 1, "id"));
                if (_fieldList.Contains("datecreated"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "datecreated") + 1, "datecreated"));
                if (_fieldList.Contains("datemodified"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "datemodified") + 1, "datemodified"));
                if (_fieldList.Contains("state"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "state") + 1, "state"));
                if (_fieldList.Contains("wao_ref"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_ref") + 1, "wao_ref"));
                if (_fieldList.Contains("wao_type"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_type") + 1, "wao_type"));
                if (_fieldList.Contains("wao_prioty"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_prioty") + 1, "wao_prioty"));
                if (_fieldList.Contains("wao_normrt"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_normrt") + 1, "wao_normrt"));
                if (_fieldList.Contains("wao_proter"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_proter") + 1, "wao_proter"));
                if (_fieldList.Contains("wao_tottbp"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_tottbp") + 1, "wao_tottbp"));
                if (_fieldList.Contains("wao_tcfded"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_tcfded") + 1, "wao_tcfded"));
                if (_fieldList.Contains("wao_tcfprt"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_tcfprt") + 1, "wao_tcfprt"));
                if (_fieldList.Contains("wao_ttotd"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_ttotd") + 1, "wao_ttotd"));
                if (_fieldList.Contains("wao_tadmf"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_tadmf") + 1, "wao_tadmf"));
                if (_fieldList.Contains("wao_lcfded"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_lcfded") + 1, "wao_lcfded"));
                if (_fieldList.Contains("wao_lcfprt"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_lcfprt") + 1, "wao_lcfprt"));
                if (_fieldList.Contains("wao_ltotd"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_ltotd") + 1, "wao_ltotd"));
                if (_fieldList.Contains("wao_ladmf"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_ladmf") + 1, "wao_ladmf"));
                if (_fieldList.Contains("wao_latetp"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_latetp") + 1, "wao_latetp"));
                if (_fieldList.Contains("wao_rsn1"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_rsn1") + 1, "wao_rsn1"));
                if (_fieldList.Contains("wao_rsn2"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_rsn2") + 1, "wao_rsn2"));
                if (_fieldList.Contains("wao_deotyp"))
                    _requiredFields.Add(new KeyValuePair<int, string>(ExtensionMethods.GetArrayIndex(_fieldList, "wao_deotyp") + 1, "wao_deotyp"));


                // The full-table scan only runs when at least one per-row check has something to
                // do. This avoids reading every row when all the rules are switched off.
                if(_invalidFields.Count > 0 || _dateFields.Count > 0 || _requiredFields.Count > 0 )
                {
                    Feedback.LogPhaseMessage("Checking for invalid values");
                    Feedback.LogStartTime("DHC.Table.weaos,Summary,Invalid values");

                    // RecNo() is selected first, so it is ordinal 0 and the table's own fields
                    // start at ordinal 1. The ordinals stored above depend on this column order.
                    OleDbDataReader _reader = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM weaos", "weaos", "");

                    // A null reader means the query could not be run. The per-row checks are then
                    // skipped, but the end time is still logged.
                    if (_reader != null)
                    {
                        int _rowsRead = 0;
                        // Cleared after the first finding that uses it, so only the earliest such
                        // log call passes true.
                        bool _firstCall = true;
                        int _batchCount = 0;
                        string _actualValueAsString = string.Empty;

                        // Cancellation is checked before each row. A cancelled run stops part-way,
                        // and the reader is still closed below.
                        while (!Feedback.Result.ProcessCancelled && _reader.Read())
                        {
                            // Holds this row's fields that could not be read, so the later checks
                            // for the same row do not read them again.
                            List<string> _badFields = new List<string>();

                            // Any "invalid" fields
                            foreach (string _s in _invalidFields)
                            {
                                try
                                {
                                    // Only the attempt to read matters here; the text itself is
                                    // not examined.
                                    _actualValueAsString = _reader[_s].ToString();
                                }
                                catch (InvalidOperationException iox)
                                {
                                    // The provider reports a numeric value that will not fit in
                                    // .NET decimal with this message, so it gets a clearer
                                    // explanation. Any other read failure keeps the provider's own
                                    // message.
                                    if (iox.Message.StartsWith("The provider could not determine the Decimal value"))
                                        Feedback.LogTableError("weaos", _reader, $"Cannot read value from 'weaos.{_s}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", _firstCall);
                                    else
                                        Feedback.LogTableError("weaos", _reader, $"Cannot read value from 'weaos.{_s}'. Reason: {iox.Message}.", "id", "Unique ID", _firstCall);
                                    // Once the field is marked bad, the required and range checks
                                    // for it are skipped on this row.
                                    _badFields.Add(_s);
                                    _firstCall = false;
                                }
                                catch (Exception x)
                                {
                                    // Any issues with the above check?
                                    Feedback.LogTableError("weaos", _reader, $"Cannot read value from 'weaos.{_s}'. Reason: {x.Message}.", "id", "Unique ID", _firstCall);
                                    // A failure of any other type is logged, but the field is not
                                    // added to _badFields.
                                    _firstCall = false;
                                }

                                // Counts each field read, not each row. The message below
                                // therefore appears once per 100000 field reads.
                                _rowsRead++;

                                // After each 100000 reads, the batch number is shown as progress
                                // and the counter starts again. For example, 250000 reads give
                                // batch messages 1 and 2.
                                if (_rowsRead == 100000)
                                {
                                    _batchCount++;
                                    Feedback.LogPhaseMessage($"Checking for invalid values batch {_batchCount}");
                                    _rowsRead = 0;
                                }
                            }

                            // Any "strange" dates?
                            foreach (KeyValuePair<int, string> _k in _dateFields)
                            {
                                // Dates from 1899 onward pass. Only earlier years are examined
                                // further, and nulls are skipped.
                                if (!_reader.IsDBNull(_k.Key) && _reader.GetDateTime(_k.Key).Year < 1899)
                                {
                                    DateTime _v = _reader.GetDateTime(_k.Key);
                                    // A year before 1753 is logged as an error. A year from 1753
                                    // to 1898 is only a warning. For example, 1600 is an error and
                                    // 1850 is a warning. These date findings always pass true as
                                    // the last log argument and do not change _firstCall.
                                    if (_v.Year < 1753)
                                        Feedback.LogTableError("weaos", _reader, $"Invalid date '{_v.ToString("dd/MM/yyyy")}' in field '{_k.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        Feedback.LogTableWarning("weaos", _reader, $"Suspect date '{_v.ToString("dd/MM/yyyy")}' in field '{_k.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check for missing values in 'required' fields
                            bool _canOmitRequiredFields = _fieldList.Contains("state") && (_reader["state"].ToString() == "2");
                            // A row whose 'state' reads as "2" has its empty required values
                            // logged as warnings instead of errors. Rows without a 'state' column
                            // always use errors.
                            foreach (KeyValuePair<int, string> _k in _requiredFields)
                            {
                                // A field that could not be read on this row is not read again.
                                if (_badFields.Contains(_k.Value))
                                    continue;

                                // Each case runs its own rule checks. A field whose name has no
                                // case here produces no required-field finding.
                                switch (_k.Value)
                                {
                                    case "id":
                                        // A null id is always reported. A zero id is reported only
                                        // outside a pre-migration health check.
                                        if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueMissing))
                                        {
                                            if (_reader.IsDBNull(_k.Key) || _reader.GetDecimalSafe(_k.Key) == 0M && !IsPreMigrationHealthCheck)
                                            {
                                                if (_canOmitRequiredFields)
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.id' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                else
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.id' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                _firstCall = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueMissing))
                                        {
                                            // A date equal to VariantBlankDate counts as empty,
                                            // the same as a null.
                                            if (_reader.IsDBNull(_k.Key) || _reader.GetDateTime(_k.Key) == VariantBlankDate)
                                            {
                                                if (_canOmitRequiredFields)
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.datecreated' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                else
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.datecreated' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                _firstCall = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueMissing))
                                        {
                                            if (_reader.IsDBNull(_k.Key) || _reader.GetDateTime(_k.Key) == VariantBlankDate)
                                            {
                                                if (_canOmitRequiredFields)
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.datemodified' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                else
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.datemodified' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                _firstCall = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueMissing))
                                        {
                                            // WARNING: This does technically suppress an issue, but without this sometimes we get a GPF caused by bad data in a long text field (memo field)
                                            if (_reader.IsDBNull(_k.Key) || _reader.GetInt16Safe(_k.Key) == 0)
                                            {
                                                if (_canOmitRequiredFields)
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.state' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                else
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.state' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                _firstCall = false;
                                            }
                                        }
                                        break;
                                    case "wao_ref":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RequiredValueMissing))
                                        {
                                            // Only an exact empty string counts as blank.
                                            if (_reader.IsDBNull(_k.Key) || _reader.GetStringSafe(_k.Key) == "")
                                            {
                                                if (_canOmitRequiredFields)
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_ref' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                else
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_ref' value is empty but should have a value", "id", "Unique ID", _firstCall);
                                                _firstCall = false;
                                            }
                                        }
                                        break;
                                    case "wao_type":
                                        // wao_type has no code 0, so a stored 0 is reported as
                                        // unrecognized. The listed codes in the message are in
                                        // text order, so 10 and 11 come right after 1.
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                // The code list is checked by decimal equality, so a
                                                // fractional value such as 1.5 is unrecognized.
                                                if (_v != 1 && _v != 2 && _v != 3 && _v != 4 && _v != 5 && _v != 6 && _v != 7 && _v != 8 && _v != 9 && _v != 10 && _v != 11)
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Unrecognized code '{_v.ToKeyDisplayText()}' in field 'weaos.{_k.Value}'. Recognized codes are '1, 10, 11, 2, 3, 4, 5, 6, 7, 8, 9'", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        // Zero is exempt from the range checks in every field
                                        // below. FieldValueIsLess and FieldValueIsGreater compare
                                        // the stored value with the limit.
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                // For wao_type, wao_prioty, wao_rsn1 and wao_rsn2,
                                                // values outside -9 to 99 are errors: they go beyond
                                                // what the database field should store.
                                                decimal _min = -9;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_type' value '{_v}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 99;
                                                if (_v != 0M && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_type' value '{_v}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_prioty":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -9;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_prioty' value '{_v}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 99;
                                                if (_v != 0M && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_prioty' value '{_v}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_normrt":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                // For these amount fields, values outside -999999999
                                                // to 9999999999 are only warnings, because they pass
                                                // the expected range rather than the field's allowed
                                                // range.
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_normrt' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                // The upper limit has one more digit than the lower
                                                // one. This matches the warning text.
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_normrt' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_proter":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_proter' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_proter' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_tottbp":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_tottbp' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_tottbp' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_tcfded":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_tcfded' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_tcfded' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_tcfprt":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_tcfprt' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_tcfprt' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_ttotd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_ttotd' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_ttotd' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_tadmf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_tadmf' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_tadmf' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_lcfded":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_lcfded' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_lcfded' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_lcfprt":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_lcfprt' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_lcfprt' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_ltotd":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_ltotd' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_ltotd' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_ladmf":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_ladmf' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_ladmf' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_latetp":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -999999999;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_latetp' value '{_v}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9999999999;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Field 'weaos.wao_latetp' value '{_v}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_rsn1":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                // Unlike wao_type, here 0 is a recognized code as
                                                // well as exempt from the range checks.
                                                if (_v != 0M && _v != 1 && _v != 2 && _v != 3 && _v != 4 && _v != 5 && _v != 6 && _v != 7 && _v != 8)
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Unrecognized code '{_v.ToKeyDisplayText()}' in field 'weaos.{_k.Value}'. Recognized codes are '0, 1, 2, 3, 4, 5, 6, 7, 8'", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -9;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_rsn1' value '{_v}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 99;
                                                if (_v != 0M && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_rsn1' value '{_v}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_rsn2":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                if (_v != 0M && _v != 1 && _v != 2 && _v != 3 && _v != 4 && _v != 5 && _v != 6 && _v != 7 && _v != 8)
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Unrecognized code '{_v.ToKeyDisplayText()}' in field 'weaos.{_k.Value}'. Recognized codes are '0, 1, 2, 3, 4, 5, 6, 7, 8'", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _min = -9;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_rsn2' value '{_v}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 99;
                                                if (_v != 0 && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_rsn2' value '{_v}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "wao_deotyp":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                // Codes 0 to 3 are recognized, while the allowed
                                                // range goes up to 9. A value from 4 to 9 therefore
                                                // gives an unrecognized-code warning but no range
                                                // error.
                                                if (_v != 0M && _v != 1 && _v != 2 && _v != 3)
                                                {
                                                    Feedback.LogTableWarning("weaos", _reader, $"Unrecognized code '{_v.ToKeyDisplayText()}' in field 'weaos.{_k.Value}'. Recognized codes are '0, 1, 2, 3'", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.LessThanMinimumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                // With a minimum of 0 and zero exempt, only negative
                                                // values are reported here.
                                                decimal _min = 0;
                                                if (_v != 0M && _reader.FieldValueIsLess(_k.Key, _min))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_deotyp' value '{_v}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanMaximumValue))
                                        {
                                            if (!_reader.IsDBNull(_k.Key))
                                            {
                                                decimal _v = _reader.GetDecimalSafe(_k.Key);
                                                decimal _max = 9;
                                                if (_v != 0M && _reader.FieldValueIsGreater(_k.Key, _max))
                                                {
                                                    Feedback.LogTableError("weaos", _reader, $"Field 'weaos.wao_deotyp' value '{_v}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", _firstCall);
                                                    _firstCall = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }

                        }

                        // The reader is closed before the duplicate and orphan queries open their
                        // own readers.
                        _reader.Close();
                        _reader = null;

                    }

                    Feedback.LogEndTime("DHC.Table.weaos,Summary,Invalid values");


                }


                // Fields 'id' are logically unique

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    // Report the duplicates
                    Feedback.LogStartTime("DHC.Table.weaos,Summary,Duplicates");
                    // The duplicate check is skipped after cancellation and during a pre-migration
                    // health check. Its start and end times are logged either way.
                    if (!Feedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (_fieldList.Contains("id"))
                        {
                            Feedback.LogPhaseMessage("Checking for duplicates");
                            // Each returned row is one id value that appears more than once, with
                            // its count. The number of rows holding that id does not matter.
                            OleDbDataReader _reader = Database.GetDataReader(@"SELECT id, count(*) FROM weaos GROUP BY id HAVING count(*) > 1", "weaos", "");

                            if (_reader != null)
                            {
                                int _rowsRead = 0;
                                while (_reader.Read())
                                {
                                    // Only the first duplicate, and the first one after each
                                    // 100000, passes true as the last log argument.
                                    Feedback.LogTableError("weaos", _reader, @"Duplicate values '" + _reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (_rowsRead == 0));
                                    _rowsRead++;
                                    if (_rowsRead == 100000) _rowsRead = 0;
                                }

                                _reader.Close();
                                _reader = null;

                            }

                        }
                    }
                    Feedback.LogEndTime("DHC.Table.weaos,Summary,Duplicates");
                }

                // Each orphan check needs the child key in weaos and the matching key field in the
                // parent table. Where either is missing, that check is skipped without a finding.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityFault))
                {

                    // Check for orphaned records (parent record is missing)
                    if (!Feedback.Result.ProcessCancelled)
                    {
                        // wao_group links to wparm.wp_group.
                        if (_fieldList.Contains("wao_group"))
                        {
                            // This timer is opened and closed only when wao_group exists.
                            Feedback.LogStartTime("DHC.Table.weaos,wparm,Orphans");
                            
                            Feedback.LogPhaseMessage("Checking for orphaned records");
                            // Special case
                            // Get all of the field names
                            // Check if a certain field name exists in all fields
                            var wgroupAllFields = Database.GetAllFieldNames("wparm", "weaos");

                            // There are certain systems that do not come with the 'wp_group' field within its field names
                            // So check that exist first before performing the query
                            if (wgroupAllFields.Contains("wp_group"))
                            { 
                                // The left join keeps child rows that have no parent. IsNull on
                                // the parent key selects exactly those. A blank wao_group is
                                // treated as no link and is not reported. RecNo() is selected so
                                // the log can identify the child row.
                                OleDbDataReader _reader = Database.GetDataReader(
                                                        @"SELECT RecNo() as recno, child.* FROM weaos child" +
                                                        @" LEFT OUTER JOIN wparm parent on child.wao_group == parent.wp_group where IsNull(parent.wp_group) and (child.wao_group != """") ", "weaos", "");

                                if (_reader != null)
                                {
                                    int _rowsRead = 0;
                                    while (_reader.Read())
                                    {
                                        // Each orphan is logged separately, showing the key that
                                        // found no parent.
                                        Feedback.LogTableError("weaos", _reader, @"Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + _reader["wao_group"].ToKeyDisplayText() + "'", "id", "Unique ID", (_rowsRead == 0));
                                        _rowsRead++;
                                        if (_rowsRead == 100000) _rowsRead = 0;
                                    }
                                    _reader.Close();
                                    _reader = null;
                                }
                            }
                            Feedback.LogEndTime("DHC.Table.weaos,wparm,Orphans");
                        }
                    }

                    // Check for orphaned records (parent record is missing)
                    if (!Feedback.Result.ProcessCancelled)
                    {
                        // wao_ref links to wname.wn_ref. An empty wao_ref is already reported by
                        // the required-value check above, so the query below leaves blank
                        // references out.
                        if (_fieldList.Contains("wao_ref"))
                        {
                            Feedback.LogStartTime("DHC.Table.weaos,wname,Orphans");
                            
                            Feedback.LogPhaseMessage("Checking for orphaned records");
                            
                            // Special case
                            // Get all of the field names
                            // Check if a certain field name exists in all fields
                            var wrefAllFields = Database.GetAllFieldNames("wname", "weaos");

                            // There are certain systems that do not come with the 'wn_ref' field within its field names
                            // So check that exist first before performing the query
                            if (wrefAllFields.Contains("wn_ref"))
                            { 
                                // Same pattern as the wparm check. A child with a blank wao_ref is
                                // excluded; any other child with no wname row is returned.
                                OleDbDataReader _reader = Database.GetDataReader(
                                                        @"SELECT RecNo() as recno, child.* FROM weaos child" +
                                                        @" LEFT OUTER JOIN wname parent on child.wao_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wao_ref != """") ", "weaos", "");

                                if (_reader != null)
                                {
                                    int _rowsRead = 0;
                                    while (_reader.Read())
                                    {
                                        Feedback.LogTableError("weaos", _reader, @"Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + _reader["wao_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (_rowsRead == 0));
                                        _rowsRead++;
                                        if (_rowsRead == 100000) _rowsRead = 0;
                                    }
                                    _reader.Close();
                                    _reader = null;
                                }
                            }
                            Feedback.LogEndTime("DHC.Table.weaos,wname,Orphans");
                        }
                    }
                    // Logged whenever the referential integrity rule is on, including after
                    // cancellation.
                    Feedback.LogEndTime("DHC.Table.weaos,Orphans");
                }
            }

            // Closes the phase opened at the top. It runs on every path, including a missing table
            // and a cancelled run.
            Feedback.LogPhaseEnd();

        }
    }
}
