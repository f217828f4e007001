using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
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
        /// Checks the dmothcat table in two passes: a row-by-row scan for unreadable, very old or
        /// blank values, then grouped queries for duplicate code and id. It does nothing beyond
        /// logging the phase start and end when the table does not exist.
        /// </summary>
        private void ValidateTable_dmothcat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmothcat", "dmothcat", "Company Categories");
                if (Database.DoesTableExist("dmothcat"))
                {
                    // Every later check looks only at columns that appear here, so a missing
                    // column silently drops its checks.
                    string[] fields = (Database.GetAllFieldNames("dmothcat", ""));

                    // List fieldname
                    List<string> dateFieldsCheckdobNull = new List<string>();
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckdobNull))
                    {
                        if (fields.Contains("id")) dateFieldsCheckdobNull.Add("id");
                    }
                    // Dictionary index,fieldname
                    Dictionary<int, string> dateFieldsCheckDateBefore1899 = new Dictionary<int, string>();
                    // Dictionary keys are reader ordinals, and the values are field names used in
                    // messages.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckDateBefore1899))
                    {
                        // The +1 is needed because the reader's query puts RecNo() in ordinal 0,
                        // shifting every table column one place right. For example, if datecreated
                        // is at index 3 in fields, it is read at ordinal 4. This relies on
                        // GetAllFieldNames returning columns in the same order as SELECT *.
                        if (fields.Contains("datecreated")) dateFieldsCheckDateBefore1899.Add(fields.GetArrayIndex("datecreated") + 1, "datecreated");
                        if (fields.Contains("datemodified")) dateFieldsCheckDateBefore1899.Add(fields.GetArrayIndex("datemodified") + 1, "datemodified");
                    }
                    // Fields for BlankFieldCheck rule (=)
                    // Dictionary index,fieldname
                    Dictionary<int, string> blankFieldsCheckField = new Dictionary<int, string>();
                    // These fields are collected whether or not BlankFieldCheck is enabled. The
                    // rule itself is tested per field inside the row loop, so a disabled rule
                    // still allows the scan to run for the other checks.
                    if (fields.Contains("id")) blankFieldsCheckField.Add(fields.GetArrayIndex("id") + 1, "id");
                    if (fields.Contains("datecreated")) blankFieldsCheckField.Add(fields.GetArrayIndex("datecreated") + 1, "datecreated");
                    if (fields.Contains("datemodified")) blankFieldsCheckField.Add(fields.GetArrayIndex("datemodified") + 1, "datemodified");
                    if (fields.Contains("state")) blankFieldsCheckField.Add(fields.GetArrayIndex("state") + 1, "state");
                    if (fields.Contains("code")) blankFieldsCheckField.Add(fields.GetArrayIndex("code") + 1, "code");
                    if (fields.Contains("descript")) blankFieldsCheckField.Add(fields.GetArrayIndex("descript") + 1, "descript");

                    // The row scan is skipped entirely when no field qualifies for any check, so a
                    // table lacking these columns is never read.
                    if (dateFieldsCheckdobNull.Count > 0 || dateFieldsCheckDateBefore1899.Count > 0 || blankFieldsCheckField.Count > 0)
                    {
                        bool bkeyindexbad;

                        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmothcat,Summary,Invalid values");
                        // recno must stay the first selected column, since every dictionary key
                        // built above assumes the one-column offset it causes.
                        OleDbDataReader odrdmothcat = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmothcat", "dmothcat", "");
                        if (odrdmothcat != null)
                        {
                            int iCheckByTenThousands = 0;
                            bool bFirstError = true;
                            int iBatch = 0;
                            string sCurrentValue = string.Empty;
                            // Cancellation is checked before each row. When it stops the loop
                            // early, the reader is still closed below.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && odrdmothcat.Read())
                            {
                                List<string> erroredFields = new List<string>();

                                foreach (string fieldname in dateFieldsCheckdobNull)
                                {
                                    try
                                    {
                                        sCurrentValue = odrdmothcat[fieldname].ToString();
                                    }
                                    catch (InvalidOperationException ioe)
                                    {
                                        if (ioe.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Cannot read value from 'dmothcat." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code",
                                               "Company Category Code", bFirstError);
                                        else HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Cannot read value from 'dmothcat." + fieldname + "'. Reason: " + ioe.Message + ".", "code",
                                              "Company Category Code", bFirstError);
                                        // Only this branch marks the field as errored, so only
                                        // this kind of failure suppresses the blank check for that
                                        // field later in the row.
                                        erroredFields.Add(fieldname);
                                        bFirstError = false; // Header row flag
                                    }
                                    catch (Exception e)
                                    {
                                        HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Cannot read value from 'dmothcat." + fieldname + "'. Reason: " + e.Message + ".", "code",
                                            "Company Category Code", bFirstError);
                                        bFirstError = false; // Header row flag
                                    }
                                    iCheckByTenThousands++;
                                    // The counter advances once per field read in the loop above,
                                    // not once per row. A batch progress message is logged every
                                    // 100000 of those reads, and the counter then restarts.
                                    if (iCheckByTenThousands == 100000)
                                    {
                                        iBatch++;
                                        HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {iBatch}");
                                        iCheckByTenThousands = 0;
                                    }
                                }

                                foreach (var item in dateFieldsCheckDateBefore1899)
                                {
                                    // IsDBNull is tested first so that GetDateTime is never called
                                    // on a null value.
                                    if (!odrdmothcat.IsDBNull(item.Key) && odrdmothcat.GetDateTime(item.Key).Year < 1899)
                                    {
                                        DateTime dt = odrdmothcat.GetDateTime(item.Key);
                                        // Years before 1753 are errors and years 1753 to 1898 are
                                        // warnings. For example, 1800 gives a warning and 1700
                                        // gives an error.
                                        if (dt.Year < 1753) HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id",
                                            "Unique ID", true);
                                        else HealthCheckerFeedback.LogTableWarning("dmothcat", odrdmothcat, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id",
                                            "Unique ID", true);
                                    }
                                }

                            // Worked out once per row, before the blank checks. A row whose state
                            // reads "2" gets warnings instead of errors for blank fields. This is
                            // false when the table has no state column.
                            bkeyindexbad = (fields.Contains("state") && odrdmothcat["state"].ToString() == "2");
                                foreach (var item in blankFieldsCheckField)
                                {
                                    // A field whose value already failed to read in the first loop
                                    // is not read again here, so the same row is not reported
                                    // twice for it.
                                    if (!erroredFields.Contains(item.Value))
                                    {
                                        switch (item.Value)
                                        {
                                            case "id":
                                                // A null id always counts as blank. A zero id counts
                                                // only outside a pre-migration check, because &&
                                                // binds tighter than ||.
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldCheck) && (odrdmothcat.IsDBNull(item.Key) || odrdmothcat.GetDecimalSafe(item.Key) == 0M && !IsPreMigrationHealthCheck))
                                                {
                                                    if (bkeyindexbad) HealthCheckerFeedback.LogTableWarning("dmothcat", odrdmothcat, "Field 'dmothcat.id' value is empty but should have a value", "code",
                                                         "Company Category Code", bFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Field 'dmothcat.id' value is empty but should have a value", "code",
                                                        "Company Category Code", bFirstError);
                                                    bFirstError = false; // Header row flag
                                                }
                                                break;
                                            case "datecreated":
                                                // A date equal to VariantBlankDate is treated the
                                                // same as null.
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldCheck) && (odrdmothcat.IsDBNull(item.Key) || odrdmothcat.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    if (bkeyindexbad) HealthCheckerFeedback.LogTableWarning("dmothcat", odrdmothcat, "Field 'dmothcat.datecreated' value is empty but should have a value", "code",
                                                         "Company Category Code", bFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Field 'dmothcat.datecreated' value is empty but should have a value", "code",
                                                        "Company Category Code", bFirstError);
                                                    bFirstError = false; // Header row flag
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldCheck) && (odrdmothcat.IsDBNull(item.Key) || odrdmothcat.GetDateTime(item.Key) == VariantBlankDate))
                                                {
                                                    if (bkeyindexbad) HealthCheckerFeedback.LogTableWarning("dmothcat", odrdmothcat, "Field 'dmothcat.datemodified' value is empty but should have a value", "code",
                                                         "Company Category Code", bFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Field 'dmothcat.datemodified' value is empty but should have a value", "code",
                                                        "Company Category Code", bFirstError);
                                                    bFirstError = false; // Header row flag
                                                }
                                                break;
                                            case "state":
                                                // A state of zero counts as empty.
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldCheck) && (odrdmothcat.IsDBNull(item.Key) || odrdmothcat.GetInt16Safe(item.Key) == 0))
                                                {
                                                    if (bkeyindexbad) HealthCheckerFeedback.LogTableWarning("dmothcat", odrdmothcat, "Field 'dmothcat.state' value is empty but should have a value", "code",
                                                         "Company Category Code", bFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Field 'dmothcat.state' value is empty but should have a value", "code",
                                                        "Company Category Code", bFirstError);
                                                    bFirstError = false; // Header row flag
                                                }
                                                break;
                                            case "code":
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldCheck) && (odrdmothcat.IsDBNull(item.Key) || odrdmothcat.GetStringSafe(item.Key) == ""))
                                                {
                                                    if (bkeyindexbad) HealthCheckerFeedback.LogTableWarning("dmothcat", odrdmothcat, "Field 'dmothcat.code' value is empty but should have a value", "code",
                                                         "Company Category Code", bFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Field 'dmothcat.code' value is empty but should have a value", "code",
                                                        "Company Category Code", bFirstError);
                                                    bFirstError = false; // Header row flag
                                                }
                                                break;
                                            case "descript":
                                                if (DoCheckRule(HealthCheckerRuleTypes.BlankFieldCheck) && (odrdmothcat.IsDBNull(item.Key) || odrdmothcat.GetStringSafe(item.Key) == ""))
                                                {
                                                    if (bkeyindexbad) HealthCheckerFeedback.LogTableWarning("dmothcat", odrdmothcat, "Field 'dmothcat.descript' value is empty but should have a value", "code",
                                                         "Company Category Code", bFirstError);
                                                    else HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Field 'dmothcat.descript' value is empty but should have a value", "code",
                                                        "Company Category Code", bFirstError);
                                                    bFirstError = false; // Header row flag
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                            // The reader is closed here because the next phase opens another
                            // reader on the same table.
                            odrdmothcat.Close();
                            odrdmothcat = null;
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmothcat,Summary,Invalid values");
                    }


                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmothcat,Summary,Duplicates");
                        // The end time is still logged when this section is skipped because of
                        // cancellation or a missing code column.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("code"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each returned row is one duplicated code value, not one offending
                            // record.
                            OleDbDataReader odrdmothcat = Database.GetDataReader("SELECT code, count(*) FROM dmothcat GROUP BY code HAVING count(*) > 1", "dmothcat", "");
                            if (odrdmothcat != null)
                            {
                                int iCheckByTenThousands = 0;
                                while (odrdmothcat.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Duplicate values '" + odrdmothcat.GetExpression("code") + "' found in 'code'. This should be unique.", "code",
                                         "Company Category Code", iCheckByTenThousands == 0);
                                    iCheckByTenThousands++;
                                    if (iCheckByTenThousands == 100000) iCheckByTenThousands = 0;
                                }
                                odrdmothcat.Close();
                                odrdmothcat = null;
                            }

                        }
                        // Duplicate ids are not checked during a pre-migration health check, which
                        // matches how zero ids are treated in the blank check.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // A null id is grouped like any other value, so several rows without
                            // an id may be reported here as a duplicate.
                            OleDbDataReader odrdmothcat = Database.GetDataReader("SELECT id, count(*) FROM dmothcat GROUP BY id HAVING count(*) > 1", "dmothcat", "");
                            if (odrdmothcat != null)
                            {
                                int iCheckByTenThousands = 0;
                                while (odrdmothcat.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmothcat", odrdmothcat, "Duplicate values '" + odrdmothcat.GetExpression("id") + "' found in 'id'. This should be unique.", "id",
                                         "Id", iCheckByTenThousands == 0);
                                    iCheckByTenThousands++;
                                    if (iCheckByTenThousands == 100000) iCheckByTenThousands = 0;
                                }
                                odrdmothcat.Close();
                                odrdmothcat = null;
                            }

                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmothcat,Summary,Duplicates");
                    }

                }
            // Every path logs the phase end, including when the table is absent or the run was
            // cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }

}
