using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
	/// <summary>
	/// Checks table wp32tr in two passes, first row by row and then for duplicate ids. If the table
	/// is missing, only the phase start and end are logged. Each row is read once: character fields
	/// are read first, then date fields are checked, then mandatory values, ranges and codes.
	/// Cancellation stops the row pass between rows, and it skips the duplicate query if already
	/// set before it starts. The duplicate pass never runs in a pre-migration check.
	/// </summary>
	private void ValidateTable_wp32tr()
	{
		// Table
		HealthCheckerFeedback.LogPhaseStart("Table wp32tr", "wp32tr", "P32 Transactions");
		
        // Check for existence of table
		if (Database.DoesTableExist("wp32tr")) 
		{
			// Get the field names
			string[] arrFieldNames = Database.GetAllFieldNames("wp32tr", "");
		
			// Define type lists
			List<string> lstCharacterFields = new List<string>();
			// Field names are matched with case-sensitive Contains, so a check runs only when the
			// column name comes back exactly as written. These columns are read only to find
			// values that cannot be converted; their content is not checked here.
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("id")) lstCharacterFields.Add("id");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_week")) lstCharacterFields.Add("w3_week");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_month")) lstCharacterFields.Add("w3_month");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_period")) lstCharacterFields.Add("w3_period");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_grtax")) lstCharacterFields.Add("w3_grtax");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_stlnded")) lstCharacterFields.Add("w3_stlnded");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_txcrpd")) lstCharacterFields.Add("w3_txcrpd");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_nttax")) lstCharacterFields.Add("w3_nttax");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_grnic")) lstCharacterFields.Add("w3_grnic");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_ssprec")) lstCharacterFields.Add("w3_ssprec");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_smprec")) lstCharacterFields.Add("w3_smprec");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_spprec")) lstCharacterFields.Add("w3_spprec");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_saprec")) lstCharacterFields.Add("w3_saprec");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_nichol")) lstCharacterFields.Add("w3_nichol");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_nicded")) lstCharacterFields.Add("w3_nicded");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_netnic")) lstCharacterFields.Add("w3_netnic");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_amount")) lstCharacterFields.Add("w3_amount");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_ssppd")) lstCharacterFields.Add("w3_ssppd");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_smppd")) lstCharacterFields.Add("w3_smppd");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_spppd")) lstCharacterFields.Add("w3_spppd");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_sappd")) lstCharacterFields.Add("w3_sappd");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_smpcomp")) lstCharacterFields.Add("w3_smpcomp");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_sppcomp")) lstCharacterFields.Add("w3_sppcomp");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_sapcomp")) lstCharacterFields.Add("w3_sapcomp");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_ssprecp")) lstCharacterFields.Add("w3_ssprecp");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_smprerp")) lstCharacterFields.Add("w3_smprerp");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_smpcmrp")) lstCharacterFields.Add("w3_smpcmrp");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_smpresp")) lstCharacterFields.Add("w3_smpresp");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_smpcmsp")) lstCharacterFields.Add("w3_smpcmsp");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_aspppd")) lstCharacterFields.Add("w3_aspppd");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_aspprec")) lstCharacterFields.Add("w3_aspprec");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_asppcom")) lstCharacterFields.Add("w3_asppcom");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_erni")) lstCharacterFields.Add("w3_erni");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_eeni")) lstCharacterFields.Add("w3_eeni");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_lvearn")) lstCharacterFields.Add("w3_lvearn");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_lvrate")) lstCharacterFields.Add("w3_lvrate");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_lvalw")) lstCharacterFields.Add("w3_lvalw");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_pglnded")) lstCharacterFields.Add("w3_pglnded");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_spbppd")) lstCharacterFields.Add("w3_spbppd");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_spbprec")) lstCharacterFields.Add("w3_spbprec");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_spbpcom")) lstCharacterFields.Add("w3_spbpcom");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_offerni")) lstCharacterFields.Add("w3_offerni");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_c1ani")) lstCharacterFields.Add("w3_c1ani");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_snlppd")) lstCharacterFields.Add("w3_snlppd");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_snlprec")) lstCharacterFields.Add("w3_snlprec");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_snlpcom")) lstCharacterFields.Add("w3_snlpcom");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_spbpnip")) lstCharacterFields.Add("w3_spbpnip");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_spbpnir")) lstCharacterFields.Add("w3_spbpnir");
			if (DoCheckRule(HealthCheckerRuleTypes.All) && arrFieldNames.Contains("w3_spbpnic")) lstCharacterFields.Add("w3_spbpnic");

			// The stored index is later used as the reader ordinal. The order from
			// GetAllFieldNames must therefore match the column order of SELECT * on this table, or
			// a different column is read. GetDateTime throws if that column is not a date.
			List<KeyValuePair<int, string>> lstDateFields = new List<KeyValuePair<int, string>>();
			if (DoCheckRule(HealthCheckerRuleTypes.Dates) && arrFieldNames.Contains("datecreated")) lstDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
			if (DoCheckRule(HealthCheckerRuleTypes.Dates) && arrFieldNames.Contains("datemodified")) lstDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
			if (DoCheckRule(HealthCheckerRuleTypes.Dates) && arrFieldNames.Contains("w3_dtepaid")) lstDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_dtepaid"), "w3_dtepaid"));
			if (DoCheckRule(HealthCheckerRuleTypes.Dates) && arrFieldNames.Contains("sq_crdate")) lstDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
			if (DoCheckRule(HealthCheckerRuleTypes.Dates) && arrFieldNames.Contains("w3_paydate")) lstDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_paydate"), "w3_paydate"));
			if (DoCheckRule(HealthCheckerRuleTypes.Dates) && arrFieldNames.Contains("sq_amdate")) lstDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

			// Unlike the two lists above, this one is built without any rule test, and each case
			// below tests its own rule on every row. Whenever any of these columns exists, the
			// pass below reads every row, whatever DoCheckRule returns.
			List<KeyValuePair<int, string>> lstMandatoryValueFields = new List<KeyValuePair<int, string>>();
			// id is also the column every report in this method names as the row identifier.
			if (arrFieldNames.Contains("id")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id"), "id"));
			if (arrFieldNames.Contains("datecreated")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
			if (arrFieldNames.Contains("datemodified")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
			// state is not in the character list, so its read is never recorded as failed and its
			// case is never skipped.
			if (arrFieldNames.Contains("state")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state"), "state"));
			if (arrFieldNames.Contains("w3_week")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_week"), "w3_week"));
			if (arrFieldNames.Contains("w3_month")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_month"), "w3_month"));
			if (arrFieldNames.Contains("w3_period")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_period"), "w3_period"));
			// w3_type is only compared against recognized codes, never range-checked.
			if (arrFieldNames.Contains("w3_type")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_type"), "w3_type"));
			if (arrFieldNames.Contains("w3_grtax")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_grtax"), "w3_grtax"));
			if (arrFieldNames.Contains("w3_stlnded")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_stlnded"), "w3_stlnded"));
			if (arrFieldNames.Contains("w3_txcrpd")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_txcrpd"), "w3_txcrpd"));
			if (arrFieldNames.Contains("w3_nttax")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_nttax"), "w3_nttax"));
			if (arrFieldNames.Contains("w3_grnic")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_grnic"), "w3_grnic"));
			if (arrFieldNames.Contains("w3_ssprec")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_ssprec"), "w3_ssprec"));
			if (arrFieldNames.Contains("w3_smprec")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_smprec"), "w3_smprec"));
			if (arrFieldNames.Contains("w3_spprec")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_spprec"), "w3_spprec"));
			if (arrFieldNames.Contains("w3_saprec")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_saprec"), "w3_saprec"));
			if (arrFieldNames.Contains("w3_nichol")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_nichol"), "w3_nichol"));
			if (arrFieldNames.Contains("w3_nicded")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_nicded"), "w3_nicded"));
			if (arrFieldNames.Contains("w3_netnic")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_netnic"), "w3_netnic"));
			if (arrFieldNames.Contains("w3_amount")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_amount"), "w3_amount"));
			if (arrFieldNames.Contains("w3_ssppd")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_ssppd"), "w3_ssppd"));
			if (arrFieldNames.Contains("w3_smppd")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_smppd"), "w3_smppd"));
			if (arrFieldNames.Contains("w3_spppd")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_spppd"), "w3_spppd"));
			if (arrFieldNames.Contains("w3_sappd")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_sappd"), "w3_sappd"));
			if (arrFieldNames.Contains("w3_smpcomp")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_smpcomp"), "w3_smpcomp"));
			if (arrFieldNames.Contains("w3_sppcomp")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_sppcomp"), "w3_sppcomp"));
			if (arrFieldNames.Contains("w3_sapcomp")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_sapcomp"), "w3_sapcomp"));
			if (arrFieldNames.Contains("w3_ssprecp")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_ssprecp"), "w3_ssprecp"));
			if (arrFieldNames.Contains("w3_smprerp")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_smprerp"), "w3_smprerp"));
			if (arrFieldNames.Contains("w3_smpcmrp")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_smpcmrp"), "w3_smpcmrp"));
			if (arrFieldNames.Contains("w3_smpresp")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_smpresp"), "w3_smpresp"));
			if (arrFieldNames.Contains("w3_smpcmsp")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_smpcmsp"), "w3_smpcmsp"));
			if (arrFieldNames.Contains("w3_aspppd")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_aspppd"), "w3_aspppd"));
			if (arrFieldNames.Contains("w3_aspprec")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_aspprec"), "w3_aspprec"));
			if (arrFieldNames.Contains("w3_asppcom")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_asppcom"), "w3_asppcom"));
			if (arrFieldNames.Contains("w3_erni")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_erni"), "w3_erni"));
			if (arrFieldNames.Contains("w3_eeni")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_eeni"), "w3_eeni"));
			if (arrFieldNames.Contains("w3_lvearn")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_lvearn"), "w3_lvearn"));
			if (arrFieldNames.Contains("w3_lvrate")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_lvrate"), "w3_lvrate"));
			if (arrFieldNames.Contains("w3_lvalw")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_lvalw"), "w3_lvalw"));
			if (arrFieldNames.Contains("w3_pglnded")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_pglnded"), "w3_pglnded"));
			if (arrFieldNames.Contains("w3_spbppd")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_spbppd"), "w3_spbppd"));
			if (arrFieldNames.Contains("w3_spbprec")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_spbprec"), "w3_spbprec"));
			if (arrFieldNames.Contains("w3_spbpcom")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_spbpcom"), "w3_spbpcom"));
			if (arrFieldNames.Contains("w3_offerni")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_offerni"), "w3_offerni"));
			if (arrFieldNames.Contains("w3_c1ani")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_c1ani"), "w3_c1ani"));
			if (arrFieldNames.Contains("w3_snlppd")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_snlppd"), "w3_snlppd"));
			if (arrFieldNames.Contains("w3_snlprec")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_snlprec"), "w3_snlprec"));
			if (arrFieldNames.Contains("w3_snlpcom")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_snlpcom"), "w3_snlpcom"));
			if (arrFieldNames.Contains("w3_spbpnip")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_spbpnip"), "w3_spbpnip"));
			if (arrFieldNames.Contains("w3_spbpnir")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_spbpnir"), "w3_spbpnir"));
			if (arrFieldNames.Contains("w3_spbpnic")) lstMandatoryValueFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("w3_spbpnic"), "w3_spbpnic"));

			// Check for invalid values
			if ((lstCharacterFields.Count > 0) || (lstDateFields.Count > 0) || (lstMandatoryValueFields.Count > 0))
			{
				// Log
				HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
				// The matching LogEndTime below runs with the same text whether or not the reader
				// opened.
				HealthCheckerFeedback.LogStartTime("DHC.Table.wp32tr,Summary,Invalid values");

				// Read every row
			    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wp32tr]", "wp32tr", "");
			    // If no reader comes back, no row is checked and nothing is reported for this
			    // pass; only its start and end times are logged.
			    if (reader != null)
			    {
                    // Log progress
				    int batchCount = 0;
				    // There is one flag for the whole pass, not one per row: the first reported
				    // problem passes true and every later one, on any row, passes false. Date
				    // reports ignore it and always pass true.
				    bool logError = true;
				    // This counts progress messages only and never feeds any check.
				    int batchNumber = 0;

				    string fieldValue = string.Empty;

                    // Read each row
                    while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                    {
                        // A new list is made for each row, so a field that failed to read is
                        // skipped only in the row where it failed.
                        List<string> convertionErrorList = new List<string>();

                        // Check character fields
					    foreach (string fieldName in lstCharacterFields)
					    {
						    // Each field gets its own try, so one unreadable value does not stop
						    // the remaining fields or rows from being read.
						    try
						    {
							    // The value is read only to force conversion. NULL comes back as
							    // DBNull and converts to text without error, so NULLs are never
							    // reported by this read.
							    fieldValue = reader[fieldName].ToString();
						    }
						    catch (System.InvalidOperationException exc)
						    {
							    // This test matches the start of the provider's English message
							    // text. A message in any other wording falls through to the
							    // general text below, and either way the field goes into
							    // convertionErrorList.
							    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
							    {
								    HealthCheckerFeedback.LogTableError("wp32tr", reader, "Cannot read value from 'wp32tr." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", logError);
							    }
							    else
							    {
								    HealthCheckerFeedback.LogTableError("wp32tr", reader, "Cannot read value from 'wp32tr." + fieldName + "'. Reason: " + exc.Message + ".", "id", "Unique ID", logError);							    
							    }
							    // Recording the field here makes the mandatory and range checks
							    // later in this row skip it, so an unreadable value is reported
							    // once and not read again. This only works because the character
							    // pass runs before the mandatory pass for the same row.
							    convertionErrorList.Add(fieldName);							    
							
							    logError = false;
						    }
						    catch (System.Exception exc)
						    {
							    // Failures other than InvalidOperationException are reported but
							    // not added to convertionErrorList, so that field still goes
							    // through its mandatory and range checks in this row.
							    HealthCheckerFeedback.LogTableError("wp32tr", reader, "Cannot read value from 'wp32tr." + fieldName + "'. Reason: " + exc.Message + ".", "id", "Unique ID", logError);
							    logError = false;
						    }

						    // Log progress
						    batchCount++;
						    // This counts field reads, not rows, and is never reset between rows.
						    // With all 49 character fields present, 100000 reads is about 2041
						    // rows per batch message (100000 / 49 ≈ 2040.8). With the All rule off
						    // nothing is counted and no batch message appears.
						    if (batchCount == 100000)
						    {
							    batchNumber++;
							    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
							    batchCount = 0;
						    }
					    }

					    // Check date fields
					    foreach (KeyValuePair<int, string> dateField in lstDateFields)
					    {
						    // IsDBNull comes first because GetDateTime throws on a NULL column.
						    // Any date in 1899 or later passes, including the blank date:
						    // 30/12/1899 is not reported, but 01/06/1850 is.
						    if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899) // make sure year is greater than 01/01/1899. The year 1899 is used to represents the blank date.
						    {
                                // Log
                                System.DateTime dateValue = (System.DateTime)reader.GetDateTime(dateField.Key);
                                // 01/01/1753 is the earliest value SQL Server's datetime type
                                // holds, so older dates are errors and dates from 1753 to 1898 are
                                // only warnings. For example, 31/12/1752 is an error and
                                // 01/06/1850 is a warning.
                                if (dateValue.Year < 1753)
                                    HealthCheckerFeedback.LogTableError("wp32tr", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);                                
                                else
                                    HealthCheckerFeedback.LogTableWarning("wp32tr", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);                                
						    }
					    }

						// This is worked out once per row, after the character and date checks. It
						// reads state by name and compares its text, so only a value whose text is
						// exactly "2" counts, and NULL gives false. When true, the empty-value
						// reports for id, datecreated, datemodified and state become warnings
						// instead of errors. Range and code checks are unaffected.
						bool convertionErrorExists = arrFieldNames.Contains("state") && reader["state"].ToString() == "2";

						// Check for mandatory values
						foreach (KeyValuePair<int, string> mandatoryField in lstMandatoryValueFields)
						{
							// Check for conversion errors
							if (!convertionErrorList.Contains(mandatoryField.Value))
							{
							// Every name put into lstMandatoryValueFields has a case here. A
							// column added to that list is ignored unless a case is added too.
							// Each case applies its own rule test and severity.
							switch (mandatoryField.Value)
							{
								case "id":
									if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
									{
										// NULL always counts as empty, but 0 counts only outside a
										// pre-migration check, so a pre-migration run reports NULL
										// ids alone.
										if (reader.IsDBNull(mandatoryField.Key) || (reader.GetInt32Safe(mandatoryField.Key) == 0 && !IsPreMigrationHealthCheck))
										{
											// This is downgraded to a warning when state reads
											// "2"; see convertionErrorExists.
											if (convertionErrorExists)
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, "Field 'wp32tr.id' value is empty but should have a value", "id", "Unique ID", logError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("wp32tr", reader, "Field 'wp32tr.id' value is empty but should have a value", "id", "Unique ID", logError);
											}
											// This is set after either branch, so a warning also
											// clears the flag for the rest of the pass.
											logError = false;
										}
									}
									break;
								case "datecreated":
									if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
									{
										// NULL and a value equal to VariantBlankDate are both
										// treated as empty.
										if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
										{
											if (convertionErrorExists)
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, "Field 'wp32tr.datecreated' value is empty but should have a value", "id", "Unique ID", logError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("wp32tr", reader, "Field 'wp32tr.datecreated' value is empty but should have a value", "id", "Unique ID", logError);
											}
											logError = false;
										}
									}
									break;
								case "datemodified":
									if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
									{
										// Same emptiness rule and severity as datecreated.
										if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
										{
											if (convertionErrorExists)
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, "Field 'wp32tr.datemodified' value is empty but should have a value", "id", "Unique ID", logError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("wp32tr", reader, "Field 'wp32tr.datemodified' value is empty but should have a value", "id", "Unique ID", logError);
											}
											logError = false;
										}
									}
									break;
								case "state":
									if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
									{
										// A state of 0 counts as empty, the same as NULL.
										if (reader.IsDBNull(mandatoryField.Key) || reader.GetInt16Safe(mandatoryField.Key) == 0)
										{
											if (convertionErrorExists)
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, "Field 'wp32tr.state' value is empty but should have a value", "id", "Unique ID", logError);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("wp32tr", reader, "Field 'wp32tr.state' value is empty but should have a value", "id", "Unique ID", logError);
											}
											logError = false;
										}
									}
									break;
								// The week, month and period bounds, -9 to 99, are reported as
								// errors, whereas the amount fields below only give warnings.
								case "w3_week":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										// Range cases skip NULL; an empty value is only ever
										// reported by the id, date and state cases.
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -9;
											// A value read as zero is never reported, and with
											// these bounds zero is inside the range anyway. The
											// zero test and the comparison read the column
											// separately, once through GetDecimalSafe and once
											// through FieldValueIsLess.
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												// The bound in this message is literal text; change
												// it together with minimum.
												HealthCheckerFeedback.LogTableError("wp32tr", reader, $"Field 'wp32tr.w3_week' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									// The minimum and maximum are tested independently. If the
									// minimum report already cleared logError, this one passes
									// false.
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 99;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												// The literal '99' in this message must be kept
												// equal to maximum.
												HealthCheckerFeedback.LogTableError("wp32tr", reader, $"Field 'wp32tr.w3_week' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and error severity as w3_week.
								case "w3_month":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -9;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableError("wp32tr", reader, $"Field 'wp32tr.w3_month' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 99;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableError("wp32tr", reader, $"Field 'wp32tr.w3_month' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and error severity as w3_week.
								case "w3_period":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -9;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableError("wp32tr", reader, $"Field 'wp32tr.w3_period' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 99;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableError("wp32tr", reader, $"Field 'wp32tr.w3_period' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Codes are checked only when the ValidValues rule is on, and an
								// unrecognized code is a warning, not an error.
								case "w3_type":
									// Check against recognized items
									if (DoCheckRule(HealthCheckerRuleTypes.ValidValues))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{
											string fieldValue1 = reader.GetStringSafe(mandatoryField.Key);
											// This is an exact, case-sensitive comparison on the
											// text as read, so "w" or "W " is reported.
											if (fieldValue1 != "W")
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, "Unrecognized code '" + fieldValue1.ToKeyDisplayText() + "' in field 'wp32tr." + mandatoryField.Value + "'. Recognized codes are 'W'", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// This is the first of the amount fields. Their bounds run from
								// -99999999999 (11 nines) to 999999999999 (12 nines), one digit
								// wider on the positive side, and breaches are warnings. For
								// example, -123456789012 is below the minimum and 1000000000000 is
								// above the maximum.
								case "w3_grtax":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											// The message repeats this bound without the four
											// decimals; change both together.
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_grtax' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											// The message repeats this bound without the four
											// decimals; change both together.
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_grtax' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_stlnded":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_stlnded' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_stlnded' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_txcrpd":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_txcrpd' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_txcrpd' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_nttax":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_nttax' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_nttax' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_grnic":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_grnic' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_grnic' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_ssprec":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_ssprec' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_ssprec' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_smprec":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smprec' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smprec' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_spprec":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spprec' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spprec' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_saprec":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_saprec' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_saprec' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_nichol":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_nichol' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_nichol' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_nicded":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_nicded' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_nicded' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_netnic":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_netnic' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_netnic' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_amount":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_amount' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_amount' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_ssppd":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_ssppd' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_ssppd' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_smppd":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smppd' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smppd' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_spppd":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spppd' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spppd' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_sappd":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_sappd' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_sappd' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_smpcomp":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smpcomp' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smpcomp' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_sppcomp":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_sppcomp' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_sppcomp' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_sapcomp":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_sapcomp' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_sapcomp' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// This field has narrower bounds, -9999 to 99999, still as
								// warnings, so both -10000 and 100000 are reported. w3_lvrate uses
								// the same pair.
								case "w3_ssprecp":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -9999m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_ssprecp' value '{value}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 99999m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_ssprecp' value '{value}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Bounds here are -99999 to 999999, shared by the three fields
								// that follow; -100000 and 1000000 are both reported.
								case "w3_smprerp":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smprerp' value '{value}' is less than the expected minimum value '-99999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smprerp' value '{value}' is greater than the expected maximum value '999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds as w3_smprerp.
								case "w3_smpcmrp":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smpcmrp' value '{value}' is less than the expected minimum value '-99999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smpcmrp' value '{value}' is greater than the expected maximum value '999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds as w3_smprerp.
								case "w3_smpresp":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
								    {
									    if (!reader.IsDBNull(mandatoryField.Key))
									    {	
										    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
										    decimal minimum = -99999m;
										    if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
										    {
											    HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smpresp' value '{value}' is less than the expected minimum value '-99999' for this field", "id", "Unique ID", logError);
											    logError = false;
										    }
									    }
								    }
								    if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
								    {
									    if (!reader.IsDBNull(mandatoryField.Key))
									    {	
										    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
										    decimal maximum = 999999m;
										    if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
										    {
											    HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smpresp' value '{value}' is greater than the expected maximum value '999999' for this field", "id", "Unique ID", logError);
											    logError = false;
										    }
									    }
								    }
								    break;
								// Same bounds as w3_smprerp.
								case "w3_smpcmsp":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smpcmsp' value '{value}' is less than the expected minimum value '-99999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_smpcmsp' value '{value}' is greater than the expected maximum value '999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_aspppd":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_aspppd' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_aspppd' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_aspprec":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_aspprec' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_aspprec' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_asppcom":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_asppcom' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_asppcom' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_erni":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_erni' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_erni' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_eeni":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_eeni' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_eeni' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_lvearn":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_lvearn' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_lvearn' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds as w3_ssprecp, -9999 to 99999.
								case "w3_lvrate":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -9999m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_lvrate' value '{value}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 99999m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_lvrate' value '{value}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_lvalw":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_lvalw' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_lvalw' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_pglnded":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_pglnded' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_pglnded' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_spbppd":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbppd' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbppd' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_spbprec":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbprec' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbprec' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_spbpcom":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbpcom' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbpcom' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_offerni":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_offerni' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_offerni' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_c1ani":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_c1ani' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_c1ani' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_snlppd":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_snlppd' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_snlppd' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_snlprec":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_snlprec' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_snlprec' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_snlpcom":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_snlpcom' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_snlpcom' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_spbpnip":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbpnip' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbpnip' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_spbpnir":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbpnir' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbpnir' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
								// Same bounds and warning severity as w3_grtax.
								case "w3_spbpnic":
									if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal minimum = -99999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsLess(mandatoryField.Key, minimum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbpnic' value '{value}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
									{
										if (!reader.IsDBNull(mandatoryField.Key))
										{	
											decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											decimal maximum = 999999999999.0000m;
											if ((value != 0) && (reader.FieldValueIsGreater(mandatoryField.Key, maximum)))
											{
												HealthCheckerFeedback.LogTableWarning("wp32tr", reader, $"Field 'wp32tr.w3_spbpnic' value '{value}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", logError);
												logError = false;
											}
										}
									}
									break;
							}
						    }
						}
                    } // While Read

                    // Close
				    reader.Close();
				    reader = null;

			    }

				// Log
				HealthCheckerFeedback.LogEndTime("DHC.Table.wp32tr,Summary,Invalid values");
			}

			// Check for duplicates
			if (DoCheckRule(HealthCheckerRuleTypes.Unique))
			{
			    
				// Log
				HealthCheckerFeedback.LogStartTime("DHC.Table.wp32tr,Summary,Duplicates");			

				// Check for duplicates
				if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && arrFieldNames.Contains("id"))
				{
					// Log
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

					// Execute query
				    SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [wp32tr] GROUP BY [id] HAVING count(*) > 1", "wp32tr", "");
				    // The query returns one row per repeated id, not one per duplicate row, so an
				    // id stored three times gives a single report. Under GROUP BY, NULL ids form
				    // one group, so several NULL ids also come back as one duplicate. If no reader
				    // comes back, nothing is reported for this pass, but the end time is still
				    // logged.
				    if (duplicateReader != null)
				    {
					    // Log
					    int batchNumber = 0;
					    
						// Cancellation is tested only before the query; once rows come back, every
						// duplicate group is reported.
						while (duplicateReader.Read())
						{					
						    // Log
						    HealthCheckerFeedback.LogTableError("wp32tr", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchNumber == 0);						
						    batchNumber++;
						    // The report flag is true for the 1st duplicate group, then again for
						    // the 100001st, 200001st and so on, because the counter wraps to 0
						    // after every 100000 groups.
						    if (batchNumber == 100000)
						    {
							    batchNumber = 0;
						    }
					    }
                        // End of read
                        duplicateReader.Close();
                        duplicateReader = null;
				    }
				}

				// Log
				HealthCheckerFeedback.LogEndTime("DHC.Table.wp32tr,Summary,Duplicates");			
			}
		}

		// Log
		HealthCheckerFeedback.LogPhaseEnd();
	}
    }
}
