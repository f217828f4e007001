using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the sreasn table for unreadable values, very old dates, empty required fields,
        /// and duplicate so_code or id values. Each check depends on the relevant column existing
        /// and on its rule being enabled.
        /// </summary>
        private void ValidateTable_sreasn()
        {
            HealthCheckerFeedback.LogPhaseStart("Table sreasn", "sreasn", "Reasons for Dispute");
            // When the table does not exist, every check is skipped, but LogPhaseEnd below still
            // closes the phase opened above.
            if (Database.DoesTableExist("sreasn"))
            {
                // Load the columns in the table
                string[] m_Columns = Database.GetAllFieldNames("sreasn", "");
                // Set any fields that are Mandatory and should always be submitted
                List<string> m_Mandatory = new List<string>();
                // Only id is read in the type-mismatch pass, and only while the IsMandatory rule
                // is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.IsMandatory))
                    if (m_Columns.Contains("id")) m_Mandatory.Add("id");
                // Set any fields that are date related
                List<KeyValuePair<int, string>> m_DateColumns = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.IsDateFormat))
                    if (m_Columns.Contains("datecreated")) m_DateColumns.Add(new KeyValuePair<int, string>(m_Columns.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.IsDateFormat))
                    if (m_Columns.Contains("datemodified")) m_DateColumns.Add(new KeyValuePair<int, string>(m_Columns.GetArrayIndex("datemodified") + 1, "datemodified"));
                // Set any field that "may" have blank or NULL values
                List<KeyValuePair<int, string>> m_CheckForEmptyOrNullAndZeroColumns = new List<KeyValuePair<int, string>>(); // Mandatory fields, plus anything else that HAS to have data
                // This list is filled from the columns alone, independent of any rule. A scan
                // therefore runs whenever any of these columns exist, and each case below checks
                // the IsEmptyOrNull rule itself.
                if (m_Columns.Contains("id")) m_CheckForEmptyOrNullAndZeroColumns.Add(new KeyValuePair<int, string>(m_Columns.GetArrayIndex("id") + 1, "id"));
                if (m_Columns.Contains("datecreated")) m_CheckForEmptyOrNullAndZeroColumns.Add(new KeyValuePair<int, string>(m_Columns.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (m_Columns.Contains("datemodified")) m_CheckForEmptyOrNullAndZeroColumns.Add(new KeyValuePair<int, string>(m_Columns.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (m_Columns.Contains("state")) m_CheckForEmptyOrNullAndZeroColumns.Add(new KeyValuePair<int, string>(m_Columns.GetArrayIndex("state") + 1, "state"));
                if (m_Columns.Contains("so_code")) m_CheckForEmptyOrNullAndZeroColumns.Add(new KeyValuePair<int, string>(m_Columns.GetArrayIndex("so_code") + 1, "so_code"));
                if (m_Columns.Contains("so_desc")) m_CheckForEmptyOrNullAndZeroColumns.Add(new KeyValuePair<int, string>(m_Columns.GetArrayIndex("so_desc") + 1, "so_desc"));
                // The full table read is skipped when nothing is going to be checked.
                if (m_Mandatory.Count > 0 || m_DateColumns.Count > 0 || m_CheckForEmptyOrNullAndZeroColumns.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC." + "Table" + ".sreasn" + ",Summary,Invalid values");
                    // A null reader skips the value scan. The duplicate checks still run
                    // afterwards.
                    OleDbDataReader m_TableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sreasn", "sreasn", "");
                    if (m_TableReader != null)
                    {
                        int m_RecordsProcessed = 0;
                        bool m_IsFirstInvalidRecord = true;
                        int m_TotalRecordsProcessed = 0;
                        string m_Message = string.Empty;
                        // Cancellation is tested before Read(), so a cancelled run stops without
                        // fetching another row. Rows already read are still fully checked.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && m_TableReader.Read())
                        {
                            List<string> m_TypeMismatchErrors = new List<string>();
                            // Check the column types of the data to ensure that it is valid
                            foreach (string m_ColumnName in m_Mandatory)
                            {
                                try
                                {
                                    // The value is read only so that the provider's conversion
                                    // runs and throws on an unreadable value. The string itself is
                                    // not used afterwards.
                                    m_Message = m_TableReader[m_ColumnName].ToString();
                                }
                                catch (InvalidOperationException m_Exc)
                                {
                                    // A Decimal value that the provider cannot convert is reported
                                    // with a plainer explanation. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (m_Exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Cannot read value from 'sreasn." + m_ColumnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "so_code", "Reason", m_IsFirstInvalidRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Cannot read value from 'sreasn." + m_ColumnName + "'. Reason: " + m_Exc.Message + ".", "so_code", "Reason", m_IsFirstInvalidRecord);
                                    m_TypeMismatchErrors.Add(m_ColumnName);
                                    // After the first finding, later findings are logged with the
                                    // first-record flag set to false. The date checks below always
                                    // pass true.
                                    m_IsFirstInvalidRecord = false;
                                }
                                catch (Exception m_Exc)
                                {
                                    HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Cannot read value from 'sreasn." + m_ColumnName + "'. Reason: " + m_Exc.Message + ".", "so_code", "Reason", m_IsFirstInvalidRecord);
                                    m_IsFirstInvalidRecord = false;
                                }
                                // This counter advances once per mandatory field read, not once
                                // per row. Every 100,000 increments it logs a numbered batch
                                // message and starts again from zero.
                                m_RecordsProcessed++;
                                if (m_RecordsProcessed == 100000)
                                {
                                    m_TotalRecordsProcessed++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", m_TotalRecordsProcessed));
                                    m_RecordsProcessed = 0;
                                }
                            }
                            // Check for valid dates
                            foreach (KeyValuePair<int, string> m_Column in m_DateColumns)
                            {
                                // A NULL date is skipped here. Whether an empty date is reported
                                // is decided by the empty-field checks below.
                                if (!m_TableReader.IsDBNull(m_Column.Key)) // Non-Mandatory can be blank
                                {
                                    // Only dates before 1899 are inspected. For example, 1600 is
                                    // logged as an error because it is before 1753, 1800 is logged
                                    // as a warning, and 1950 is not reported.
                                    if (m_TableReader.GetDateTime(m_Column.Key).Year < 1899) // Variant and PVCS allow dates from October 1582 but much of Opera 3 cannot see them
                                    {
                                        DateTime m_InvalidDate = m_TableReader.GetDateTime(m_Column.Key);
                                        // A date from 1753 up to 1898 is only a warning. A date
                                        // before 1753 is an error.
                                        if (m_InvalidDate.Year < 1753) // SQL Server is the most restrictive date range, starting at Jan 1st, 1753
                                            HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Invalid date '" + m_InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + m_Column.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("sreasn", m_TableReader, "Suspect date '" + m_InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + m_Column.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // Check for blank or NULL
                            bool m_IsDisplayAsWarning = (m_Columns.Contains("state") && (m_TableReader["state"].ToString()) == "2");
                            foreach (KeyValuePair<int, string> m_MandatoryField in m_CheckForEmptyOrNullAndZeroColumns)
                            {
                                // A field whose read threw InvalidOperationException above is
                                // skipped here, so reading it again cannot throw and the row is
                                // not reported twice. Fields that failed with any other exception
                                // are not in this list and are still checked.
                                if (m_TypeMismatchErrors.Contains(m_MandatoryField.Value)) continue;
                                switch (m_MandatoryField.Value)
                                {
                                    case "id":
                                        // Inside the switch, "continue" moves on to the next field
                                        // in the foreach. With the rule off, it acts the same as
                                        // "break" here.
                                        if (!DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull)) continue;
                                        // A NULL id is always reported. A zero id is accepted
                                        // during a pre-migration check and reported otherwise.
                                        if (m_TableReader.IsDBNull(m_MandatoryField.Key) || (m_TableReader.GetDecimalSafe(m_MandatoryField.Key) == 0 && !IsPreMigrationHealthCheck))
                                        {
                                            if (m_IsDisplayAsWarning)
                                                HealthCheckerFeedback.LogTableWarning("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            m_IsFirstInvalidRecord = false;
                                        }
                                        break;
                                    case "datecreated":
                                        if (!DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull)) continue;
                                        // Both NULL and the VariantBlankDate value count as empty
                                        // for a date field.
                                        if ((m_TableReader.IsDBNull(m_MandatoryField.Key) || m_TableReader.GetDateTime(m_MandatoryField.Key) == VariantBlankDate))
                                        {
                                            if (m_IsDisplayAsWarning)
                                                HealthCheckerFeedback.LogTableWarning("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            m_IsFirstInvalidRecord = false;
                                        }
                                        break;
                                    case "datemodified":
                                        if (!DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull)) continue;
                                        if ((m_TableReader.IsDBNull(m_MandatoryField.Key) || m_TableReader.GetDateTime(m_MandatoryField.Key) == VariantBlankDate))
                                        {
                                            if (m_IsDisplayAsWarning)
                                                HealthCheckerFeedback.LogTableWarning("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            m_IsFirstInvalidRecord = false;
                                        }
                                        break;
                                    case "state":
                                        if (!DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull)) continue;
                                        // A state of zero is treated as empty, in the same way as
                                        // NULL.
                                        if ((m_TableReader.IsDBNull(m_MandatoryField.Key) || m_TableReader.GetInt16Safe(m_MandatoryField.Key) == 0))
                                        {
                                            if (m_IsDisplayAsWarning)
                                                HealthCheckerFeedback.LogTableWarning("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            m_IsFirstInvalidRecord = false;
                                        }
                                        break;
                                    case "so_code":
                                        if (!DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull)) continue;
                                        // A string field is empty when it is NULL or when
                                        // GetStringSafe returns "".
                                        if ((m_TableReader.IsDBNull(m_MandatoryField.Key) || m_TableReader.GetStringSafe(m_MandatoryField.Key) == ""))
                                        {
                                            if (m_IsDisplayAsWarning)
                                                HealthCheckerFeedback.LogTableWarning("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            m_IsFirstInvalidRecord = false;
                                        }
                                        break;
                                    case "so_desc":
                                        if (!DoCheckRule(HealthCheckerRuleTypes.IsEmptyOrNull)) continue;
                                        if ((m_TableReader.IsDBNull(m_MandatoryField.Key) || m_TableReader.GetStringSafe(m_MandatoryField.Key) == ""))
                                        {
                                            if (m_IsDisplayAsWarning)
                                                HealthCheckerFeedback.LogTableWarning("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("sreasn", m_TableReader, "Field 'sreasn." + m_MandatoryField.Value + "' value is empty but should have a value", "so_code", "Reason", m_IsFirstInvalidRecord);
                                            m_IsFirstInvalidRecord = false;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // The row reader is closed before the duplicate queries open their own
                        // readers on the same Database.
                        m_TableReader.Close();
                        m_TableReader = null;
                    }
                    // This is always logged to pair with LogStartTime, even when GetDataReader
                    // returned null.
                    HealthCheckerFeedback.LogEndTime("DHC." + "Table" + ".sreasn" + ",Summary,Invalid values");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.IsDuplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC." + "Table" + ".sreasn" + ",Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (m_Columns.Contains("so_code"))
                        {
                            // There can be only one!
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query returns one row for each so_code value that occurs more
                            // than once, together with how many times it occurs.
                            OleDbDataReader m_DuplicateReader = Database.GetDataReader("SELECT so_code, count(*) FROM sreasn GROUP BY so_code HAVING count(*) > 1", "sreasn", "");
                            if (m_DuplicateReader != null)
                            {
                                int m_RecordsProcessed = 0;
                                while (m_DuplicateReader.Read())
                                {
                                    // The first-record flag is true for the first duplicate. It is
                                    // true again each time the counter wraps after 100,000 rows.
                                    HealthCheckerFeedback.LogTableError("sreasn", m_DuplicateReader, "Duplicate values '" + m_DuplicateReader.GetExpression("so_code") + "' found in 'so_code'. This should be unique.", "so_code", "Reason", m_RecordsProcessed == 0);
                                    m_RecordsProcessed++;
                                    if (m_RecordsProcessed == 100000) m_RecordsProcessed = 0;
                                }
                                m_DuplicateReader.Close();
                                m_DuplicateReader = null;
                            }
                        }
                    }
                    // Cancellation is checked again between the two duplicate queries. The id
                    // duplicate check does not run during a pre-migration check, which matches the
                    // acceptance of zero ids above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // Ignore this check for Pre-Migration
                        if (m_Columns.Contains("id"))
                        {
                            // There can be only one!
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            OleDbDataReader m_DuplicateReader = Database.GetDataReader("SELECT id, count(*) FROM sreasn GROUP BY id HAVING count(*) > 1", "sreasn", "");
                            if (m_DuplicateReader != null)
                            {
                                int m_RecordsProcessed = 0;
                                while (m_DuplicateReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("sreasn", m_DuplicateReader, "Duplicate values '" + m_DuplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", m_RecordsProcessed == 0);
                                    m_RecordsProcessed++;
                                    if (m_RecordsProcessed == 100000) m_RecordsProcessed = 0;
                                }
                                m_DuplicateReader.Close();
                                m_DuplicateReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC." + "Table" + ".sreasn" + ",Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
