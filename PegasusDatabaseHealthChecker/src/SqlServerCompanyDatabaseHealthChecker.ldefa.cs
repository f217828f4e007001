using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using System.Data;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        private void ValidateTable_ldefa()
        {
            // Each LogPhaseStart is paired with the LogPhaseEnd at the end of this method. That
            // call is reached even when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table ldefa", "ldefa", "EDI Field Defaults");

            if (Database.DoesTableExist("ldefa"))
            {
                string[] Fields = Database.GetAllFieldNames("ldefa", "");

                List<string> TrimTheseFields = new List<string>();

                // Each field is added only when the table actually has that column, so missing
                // columns are never read by name.
                if (DoCheckRule(HealthCheckerRuleTypes.GlobalTrimWWSpacesFromStringFields) && Fields.Contains("id")) TrimTheseFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.GlobalTrimWWSpacesFromStringFields) && Fields.Contains("lf_level")) TrimTheseFields.Add("lf_level");
                if (DoCheckRule(HealthCheckerRuleTypes.GlobalTrimWWSpacesFromStringFields) && Fields.Contains("lf_falias")) TrimTheseFields.Add("lf_falias");

                List<KeyValuePair<int, string>> CheckTheseDatesForValues = new List<KeyValuePair<int, string>>();

                // Each date column is stored with its ordinal so the reader can be accessed by
                // index in the row loop.
                if (DoCheckRule(HealthCheckerRuleTypes.GlobalInvalidDates) && Fields.Contains("datecreated")) CheckTheseDatesForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.GlobalInvalidDates) && Fields.Contains("datemodified")) CheckTheseDatesForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.GlobalInvalidDates) && Fields.Contains("sq_crdate")) CheckTheseDatesForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.GlobalInvalidDates) && Fields.Contains("sq_amdate")) CheckTheseDatesForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                List<KeyValuePair<int, string>> CheckTheseFieldsForValues = new List<KeyValuePair<int, string>>();

                // These checks run whether or not any rule is enabled. The rules are tested per
                // field inside the switch.
                if (Fields.Contains("id")) CheckTheseFieldsForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("id"), "id"));
                if (Fields.Contains("datecreated")) CheckTheseFieldsForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated"), "datecreated"));
                if (Fields.Contains("datemodified")) CheckTheseFieldsForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified"), "datemodified"));
                if (Fields.Contains("state")) CheckTheseFieldsForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("state"), "state"));
                if (Fields.Contains("lf_level")) CheckTheseFieldsForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("lf_level"), "lf_level"));
                if (Fields.Contains("lf_falias")) CheckTheseFieldsForValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("lf_falias"), "lf_falias"));

                // The full table is only read when at least one trim, date or value check applies
                // to the columns present.
                if (TrimTheseFields.Count > 0 || CheckTheseDatesForValues.Count > 0 || CheckTheseFieldsForValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ldefa,Summary,Invalid values");

                    SqlDataReader Reader = Database.GetDataReader("SELECT * FROM [ldefa]", "ldefa", "");

                    if (Reader != null)
                    {
                        int RowsAccessed = 0;
                        // This flag is set once per table, not per row. The first finding that
                        // carries it as true clears it, so every later finding in the table is
                        // passed false.
                        bool AllowTableDataChange = true;
                        int CurrentBatch1 = 0;
                        string Value = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && Reader.Read())
                        {
                            List<string> FieldsInError = new List<string>();

                            foreach (string Field in TrimTheseFields)
                            {
                                try { Value = Reader[Field].ToString(); }
                                catch (InvalidOperationException Exc)
                                {
                                    // This message text marks a decimal that is too large for its
                                    // column, and it gets a clearer explanation. Any other
                                    // InvalidOperationException is logged with its own message.
                                    if (Exc.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("ldefa", Reader, "Cannot read value from 'ldefa." + Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", AllowTableDataChange);
                                    else HealthCheckerFeedback.LogTableError("ldefa", Reader, "Cannot read value from 'ldefa." + Field + "'. Reason: " + Exc.Message + ".", "id", "Id", AllowTableDataChange);
                                    // Marking the field keeps the later value checks from reading
                                    // it again on this row.
                                    FieldsInError.Add(Field);
                                    AllowTableDataChange = false;
                                }
                                catch (Exception Exc)
                                {
                                    // Unlike the case above, the field is not added to
                                    // FieldsInError here.
                                    HealthCheckerFeedback.LogTableError("ldefa", Reader, "Cannot read value from 'ldefa." + Field + "'. Reason: " + Exc.Message + ".", "id", "Id", AllowTableDataChange);
                                    AllowTableDataChange = false;
                                }

                                RowsAccessed++;

                                // The counter advances once per trimmed field read, not once per
                                // row. A progress message is logged each time it reaches 100000,
                                // and the count then starts again.
                                if (RowsAccessed == 100000)
                                {
                                    CurrentBatch1++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", CurrentBatch1));
                                    RowsAccessed = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> KV in CheckTheseDatesForValues)
                            {
                                // Dates are only examined once the year is below 1899. Years
                                // before 1753 are logged as errors because SQL Server's datetime
                                // type cannot store them. Years from 1753 to 1898 are only
                                // warnings. For example, 1700 is an error, 1850 is a warning and
                                // 1899 is not reported.
                                if (!Reader.IsDBNull(KV.Key) && Reader.GetDateTime(KV.Key).Year < 1899)
                                {
                                    DateTime BadDate = Reader.GetDateTime(KV.Key);

                                    if (BadDate.Year < 1753) HealthCheckerFeedback.LogTableError("ldefa", Reader, "Invalid date '" + BadDate.ToString("dd/MM/yyyy") + "' in field '" + KV.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("ldefa", Reader, "Suspect date '" + BadDate.ToString("dd/MM/yyyy") + "' in field '" + KV.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" marks a new record, and empty-field findings on new
                            // records are downgraded to warnings. The flag is false when the table
                            // has no state column.
                            bool IsNewRecord = Fields.Contains("state") && Reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> KV in CheckTheseFieldsForValues)
                            {
                                // Fields that failed to read with an InvalidOperationException on
                                // this row are skipped here, so an unreadable value is not also
                                // reported as empty or out of range.
                                if (!FieldsInError.Contains(KV.Value))
                                {
                                    switch (KV.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GlobalEmptyFields))
                                            {
                                                // A zero id counts as empty except in a
                                                // pre-migration health check, where only a null id
                                                // is reported.
                                                if (Reader.IsDBNull(KV.Key) || (Reader.GetInt32Safe(KV.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (IsNewRecord) HealthCheckerFeedback.LogTableWarning("ldefa", Reader, "Field 'ldefa.id' value is empty but should have a value", "id", "Id", AllowTableDataChange);
                                                    else HealthCheckerFeedback.LogTableError("ldefa", Reader, "Field 'ldefa.id' value is empty but should have a value", "id", "Id", AllowTableDataChange);
                                                    AllowTableDataChange = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GlobalEmptyFields))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as null.
                                                if (Reader.IsDBNull(KV.Key) || Reader.GetDateTime(KV.Key) == VariantBlankDate)
                                                {
                                                    if (IsNewRecord) HealthCheckerFeedback.LogTableWarning("ldefa", Reader, "Field 'ldefa.datecreated' value is empty but should have a value", "id", "Id", AllowTableDataChange);
                                                    else HealthCheckerFeedback.LogTableError("ldefa", Reader, "Field 'ldefa.datecreated' value is empty but should have a value", "id", "Id", AllowTableDataChange);
                                                    AllowTableDataChange = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GlobalEmptyFields))
                                            {
                                                if (Reader.IsDBNull(KV.Key) || Reader.GetDateTime(KV.Key) == VariantBlankDate)
                                                {
                                                    if (IsNewRecord) HealthCheckerFeedback.LogTableWarning("ldefa", Reader, "Field 'ldefa.datemodified' value is empty but should have a value", "id", "Id", AllowTableDataChange);
                                                    else HealthCheckerFeedback.LogTableError("ldefa", Reader, "Field 'ldefa.datemodified' value is empty but should have a value", "id", "Id", AllowTableDataChange);
                                                    AllowTableDataChange = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GlobalEmptyFields))
                                            {
                                                // A state of zero is treated as empty.
                                                if (Reader.IsDBNull(KV.Key) || Reader.GetInt16Safe(KV.Key) == 0)
                                                {
                                                    if (IsNewRecord) HealthCheckerFeedback.LogTableWarning("ldefa", Reader, "Field 'ldefa.state' value is empty but should have a value", "id", "Id", AllowTableDataChange);
                                                    else HealthCheckerFeedback.LogTableError("ldefa", Reader, "Field 'ldefa.state' value is empty but should have a value", "id", "Id", AllowTableDataChange);
                                                    AllowTableDataChange = false;
                                                }
                                            }
                                            break;
                                        case "lf_level":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GlobalFieldHasLessThanAllowedMinimumValue))
                                            {
                                                if (!Reader.IsDBNull(KV.Key))
                                                {
                                                    decimal Val = Reader.GetDecimalSafe(KV.Key);

                                                    // Zero is excluded before the comparison, so a zero
                                                    // level never reaches the range test. The allowed
                                                    // range is 0 to 9.
                                                    if (Val != 0 && Reader.FieldValueIsLess(KV.Key, 0m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldefa", Reader, string.Format("Field 'ldefa.lf_level' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", Val), "id", "Id", AllowTableDataChange);
                                                        AllowTableDataChange = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GlobalFieldHasGreaterThanAllowedMaximumValue))
                                            {
                                                if (!Reader.IsDBNull(KV.Key))
                                                {
                                                    decimal Val = Reader.GetDecimalSafe(KV.Key);

                                                    // Nonzero values above 9 are rejected, and a null
                                                    // value is never checked.
                                                    if (Val != 0 && Reader.FieldValueIsGreater(KV.Key, 9m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldefa", Reader, string.Format("Field 'ldefa.lf_level' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", Val), "id", "Id", AllowTableDataChange);
                                                        AllowTableDataChange = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "lf_falias":
                                            if (DoCheckRule(HealthCheckerRuleTypes.GlobalFieldHasLessThanAllowedMinimumValue))
                                            {
                                                if (!Reader.IsDBNull(KV.Key))
                                                {
                                                    decimal Val = Reader.GetDecimalSafe(KV.Key);

                                                    if (Val != 0 && Reader.FieldValueIsLess(KV.Key, 0m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldefa", Reader, string.Format("Field 'ldefa.lf_falias' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", Val), "id", "Id", AllowTableDataChange);
                                                        AllowTableDataChange = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GlobalFieldHasGreaterThanAllowedMaximumValue))
                                            {
                                                if (!Reader.IsDBNull(KV.Key))
                                                {
                                                    decimal Val = Reader.GetDecimalSafe(KV.Key);

                                                    // This uses the same 0 to 9 range as lf_level, with
                                                    // zero and null excluded.
                                                    if (Val != 0 && Reader.FieldValueIsGreater(KV.Key, 9m))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldefa", Reader, string.Format("Field 'ldefa.lf_falias' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", Val), "id", "Id", AllowTableDataChange);
                                                        AllowTableDataChange = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed here before the duplicates query opens its own
                        // reader.
                        Reader.Close();
                        Reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ldefa,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.GlobalDuplicateUniqueIDFields))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ldefa,Summary,Duplicates");

                    // The duplicate check is skipped when the process was cancelled, in a
                    // pre-migration check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && Fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Only ids that occur more than once are returned, one row per duplicated
                        // id value.
                        SqlDataReader Reader = Database.GetDataReader("SELECT [id], count(*) FROM [ldefa] GROUP BY [id] HAVING count(*) > 1", "ldefa", "");

                        if (Reader != null)
                        {
                            int RowsAccessed = 0;

                            while (Reader.Read())
                            {
                                // Only the first duplicate group, and then every 100000th after
                                // it, passes true for the data change flag.
                                HealthCheckerFeedback.LogTableError("ldefa", Reader, "Duplicate values '" + Reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RowsAccessed == 0);
                                RowsAccessed++;
                                if (RowsAccessed == 100000) RowsAccessed = 0;
                            }

                            Reader.Close();
                            Reader = null;
                        }

                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ldefa,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
