/*
 * Checks every row of the wepen table in a FoxPro company database and reports each problem
 * through HealthCheckerFeedback as an error or a warning. It first confirms the table exists and
 * reads its field names once. From those names it builds three lists, holding only columns that
 * are present: fields to probe for unreadable values, date fields to screen for very old years,
 * and fields with per-field emptiness, code or range rules. One forward reader pass applies those
 * checks row by row. Grouped and left-join queries then look for duplicate ids and for child keys
 * with no parent in four other tables. Each stage is gated by DoCheckRule and the shared
 * cancellation flag, and is bracketed by start and end timing calls under its own key.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Runs the wepen checks in a fixed order: the value scan, then duplicates, then orphans.
		/// It returns nothing, because every finding goes to HealthCheckerFeedback. The phase
		/// opened by the first call is closed by LogPhaseEnd at the bottom, which runs whether or
		/// not the table exists, so the two calls always pair up.
		/// </summary>
		private void ValidateTable_wepen()
		{
			// Opens the feedback phase for this table. It is paired with LogPhaseEnd at the very
			// end of the method, outside the existence test, so a missing table still produces a
			// started and ended phase with nothing logged in between.
			HealthCheckerFeedback.LogPhaseStart("Table wepen", "wepen", "Emp Pension Details");

			//Check the table exists
			if (Database.DoesTableExist("wepen"))
			{
				// The field names are fetched once and reused by every Contains and GetArrayIndex
				// call below, so the lists only name columns this copy of the table really has.
				// Contains here is the LINQ extension with the default string comparer, which is
				// case-sensitive. A column stored under different casing is therefore treated as
				// absent and skipped by every check that names it.
				string[] fieldNames = Database.GetAllFieldNames("wepen", "");

				// Fields in this list are only read as text, to surface values the provider cannot
				// convert. Each entry is added only when the Required rule is on and the column
				// exists, so with the rule off the list stays empty and the probe loop in the scan
				// does nothing.
				List<string> requiredFields = new List<string>();
				// DoCheckRule is asked again for each of the 44 candidates from here down to
				// wep_lserpp. Id is probed here and also tested for emptiness in the combined
				// switch. If its probe fails with an InvalidOperationException, the emptiness test
				// is skipped for that row.
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("id")) requiredFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_erct")) requiredFields.Add("wep_erct");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_erper")) requiredFields.Add("wep_erper");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_eect")) requiredFields.Add("wep_eect");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_eeper")) requiredFields.Add("wep_eeper");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_eeavc")) requiredFields.Add("wep_eeavc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_avcper")) requiredFields.Add("wep_avcper");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_ter")) requiredFields.Add("wep_ter");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tee")) requiredFields.Add("wep_tee");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_teemc")) requiredFields.Add("wep_teemc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_termc")) requiredFields.Add("wep_termc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tavc")) requiredFields.Add("wep_tavc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_ler")) requiredFields.Add("wep_ler");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lee")) requiredFields.Add("wep_lee");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_leemc")) requiredFields.Add("wep_leemc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lermc")) requiredFields.Add("wep_lermc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lavc")) requiredFields.Add("wep_lavc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tser")) requiredFields.Add("wep_tser");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tsee")) requiredFields.Add("wep_tsee");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tseemc")) requiredFields.Add("wep_tseemc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tsermc")) requiredFields.Add("wep_tsermc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tsavc")) requiredFields.Add("wep_tsavc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lser")) requiredFields.Add("wep_lser");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lsee")) requiredFields.Add("wep_lsee");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lseemc")) requiredFields.Add("wep_lseemc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lsermc")) requiredFields.Add("wep_lsermc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lsavc")) requiredFields.Add("wep_lsavc");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tpenb")) requiredFields.Add("wep_tpenb");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lpenb")) requiredFields.Add("wep_lpenb");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tspenb")) requiredFields.Add("wep_tspenb");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lspenb")) requiredFields.Add("wep_lspenb");
				// wep_rsn is probed like its neighbours even though the combined switch treats it
				// as a code from 0 to 11. A stored value that makes the provider throw
				// InvalidOperationException is reported here first, and the code and range checks
				// then skip it for that row.
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_rsn")) requiredFields.Add("wep_rsn");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_prer")) requiredFields.Add("wep_prer");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_pree")) requiredFields.Add("wep_pree");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_prpenb")) requiredFields.Add("wep_prpenb");
				// wep_lphold and wep_tphold are probed like the rest. A probe failure of the
				// InvalidOperationException kind excludes them from their two-code lookup and
				// range checks for the same row.
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lphold")) requiredFields.Add("wep_lphold");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tphold")) requiredFields.Add("wep_tphold");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tearn")) requiredFields.Add("wep_tearn");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_learn")) requiredFields.Add("wep_learn");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tsearn")) requiredFields.Add("wep_tsearn");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lsearn")) requiredFields.Add("wep_lsearn");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_erpp")) requiredFields.Add("wep_erpp");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_tserpp")) requiredFields.Add("wep_tserpp");
				if (DoCheckRule(HealthCheckerRuleTypes.Required) && fieldNames.Contains("wep_lserpp")) requiredFields.Add("wep_lserpp");

				// Each entry pairs a reader ordinal with a field name. The ordinal is the position
				// GetArrayIndex returns plus one, because the scan query puts recno ahead of the
				// table's own columns. For example, a column at position 4 in fieldNames is read
				// at reader ordinal 5. Dropping the +1 would make every typed read hit the column
				// to its left.
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
				// datecreated and datemodified are screened here for very old years. They are
				// screened again in the combined switch for being null or blank, so one bad row
				// can produce reports from both places.
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				// wep_jndt and wep_lfdt, like the sq_ dates and the later wep_ dates, have no
				// entry in combinedFields. The old-year screen is the only check they receive.
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldNames.Contains("wep_jndt")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_jndt") + 1, "wep_jndt"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldNames.Contains("wep_lfdt")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lfdt") + 1, "wep_lfdt"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldNames.Contains("wep_rsndt")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_rsndt") + 1, "wep_rsndt"));
				if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldNames.Contains("wep_nchgdt")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_nchgdt") + 1, "wep_nchgdt"));

				// Unlike the two lists above, membership here does not depend on any rule. Each
				// switch case asks DoCheckRule itself, so a field can be listed yet produce no
				// check when its rules are off. The order of the adds sets the order in which
				// checks, and their messages, run for each row.
				List<KeyValuePair<int, string>> combinedFields = new List<KeyValuePair<int, string>>();
				// The foreign-key columns wep_code, wep_cpgp and wep_cpps are not listed, so only
				// the orphan queries near the end examine them. wep_ref gets both an emptiness
				// check from this list and an orphan check against wname.
				if (fieldNames.Contains("id")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
				if (fieldNames.Contains("datecreated")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fieldNames.Contains("datemodified")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				// state is listed so that its own emptiness case runs. The stub decision made per
				// row reads state by name and does not depend on this entry.
				if (fieldNames.Contains("state")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
				if (fieldNames.Contains("wep_ref")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_ref") + 1, "wep_ref"));
				if (fieldNames.Contains("wep_erct")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_erct") + 1, "wep_erct"));
				if (fieldNames.Contains("wep_erper")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_erper") + 1, "wep_erper"));
				if (fieldNames.Contains("wep_eect")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_eect") + 1, "wep_eect"));
				if (fieldNames.Contains("wep_eeper")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_eeper") + 1, "wep_eeper"));
				if (fieldNames.Contains("wep_eeavc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_eeavc") + 1, "wep_eeavc"));
				if (fieldNames.Contains("wep_avcper")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_avcper") + 1, "wep_avcper"));
				if (fieldNames.Contains("wep_ter")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_ter") + 1, "wep_ter"));
				if (fieldNames.Contains("wep_tee")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tee") + 1, "wep_tee"));
				if (fieldNames.Contains("wep_teemc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_teemc") + 1, "wep_teemc"));
				if (fieldNames.Contains("wep_termc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_termc") + 1, "wep_termc"));
				if (fieldNames.Contains("wep_tavc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tavc") + 1, "wep_tavc"));
				if (fieldNames.Contains("wep_ler")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_ler") + 1, "wep_ler"));
				if (fieldNames.Contains("wep_lee")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lee") + 1, "wep_lee"));
				if (fieldNames.Contains("wep_leemc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_leemc") + 1, "wep_leemc"));
				if (fieldNames.Contains("wep_lermc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lermc") + 1, "wep_lermc"));
				if (fieldNames.Contains("wep_lavc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lavc") + 1, "wep_lavc"));
				if (fieldNames.Contains("wep_tser")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tser") + 1, "wep_tser"));
				if (fieldNames.Contains("wep_tsee")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tsee") + 1, "wep_tsee"));
				if (fieldNames.Contains("wep_tseemc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tseemc") + 1, "wep_tseemc"));
				if (fieldNames.Contains("wep_tsermc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tsermc") + 1, "wep_tsermc"));
				if (fieldNames.Contains("wep_tsavc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tsavc") + 1, "wep_tsavc"));
				if (fieldNames.Contains("wep_lser")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lser") + 1, "wep_lser"));
				if (fieldNames.Contains("wep_lsee")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lsee") + 1, "wep_lsee"));
				if (fieldNames.Contains("wep_lseemc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lseemc") + 1, "wep_lseemc"));
				if (fieldNames.Contains("wep_lsermc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lsermc") + 1, "wep_lsermc"));
				if (fieldNames.Contains("wep_lsavc")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lsavc") + 1, "wep_lsavc"));
				if (fieldNames.Contains("wep_tpenb")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tpenb") + 1, "wep_tpenb"));
				if (fieldNames.Contains("wep_lpenb")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lpenb") + 1, "wep_lpenb"));
				if (fieldNames.Contains("wep_tspenb")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tspenb") + 1, "wep_tspenb"));
				if (fieldNames.Contains("wep_lspenb")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lspenb") + 1, "wep_lspenb"));
				if (fieldNames.Contains("wep_rsn")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_rsn") + 1, "wep_rsn"));
				if (fieldNames.Contains("wep_prer")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_prer") + 1, "wep_prer"));
				if (fieldNames.Contains("wep_pree")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_pree") + 1, "wep_pree"));
				if (fieldNames.Contains("wep_prpenb")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_prpenb") + 1, "wep_prpenb"));
				if (fieldNames.Contains("wep_lphold")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lphold") + 1, "wep_lphold"));
				if (fieldNames.Contains("wep_tphold")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tphold") + 1, "wep_tphold"));
				if (fieldNames.Contains("wep_tearn")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tearn") + 1, "wep_tearn"));
				if (fieldNames.Contains("wep_learn")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_learn") + 1, "wep_learn"));
				if (fieldNames.Contains("wep_tsearn")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tsearn") + 1, "wep_tsearn"));
				if (fieldNames.Contains("wep_lsearn")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lsearn") + 1, "wep_lsearn"));
				if (fieldNames.Contains("wep_erpp")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_erpp") + 1, "wep_erpp"));
				if (fieldNames.Contains("wep_tserpp")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_tserpp") + 1, "wep_tserpp"));
				if (fieldNames.Contains("wep_lserpp")) combinedFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wep_lserpp") + 1, "wep_lserpp"));

				// The reader pass is skipped only when all three lists are empty, which happens
				// only when none of the listed columns exist. With every rule off, combinedFields
				// can still hold entries, so the pass runs and walks every row while each case
				// finds its rules disabled.
				if ((requiredFields.Count > 0) || (dateFields.Count > 0) || (combinedFields.Count > 0))
				{
					// The progress message goes out before the reader opens, so it appears even if
					// GetDataReader returns null.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// This timing key is closed by the LogEndTime after the reader block, whether
					// or not the reader could be opened.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,Summary,Invalid values");

					// RecNo() adds the FoxPro record number as the first column of every row,
					// ahead of the table's own columns. That extra column is why every stored
					// ordinal carries the +1 offset.
					var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wepen", "wepen", "");
					// A null reader skips the whole scan silently. Only the start and end times
					// for this stage are logged.
					if (reader != null)
					{
						// count tallies probe reads, not rows, and it runs across the whole scan
						// rather than resetting per row.
						int count = 0;
						// uk starts true and is cleared by the first value-scan problem that
						// passes it, so every later error or warning in this scan passes false. It
						// is never reset per row. The old-date reports pass a literal true and
						// leave it unchanged.
						bool uk = true;
						// batches numbers the progress messages. It is incremented before
						// formatting, so the first message says batch 1.
						int batches = 0;
						// Receives each probed value as text. The conversion that fills it is the
						// actual test.
						string invalid = string.Empty;
						// Cancellation is checked before each Read, so a cancel stops the scan
						// between rows, never partway through one. The loop then falls through to
						// the Close below.
						while ((!HealthCheckerFeedback.Result.ProcessCancelled) && reader.Read())
						{
							// Created fresh for each row. Fields whose probe threw
							// InvalidOperationException are added here so the combined switch
							// skips them for this row only, and the next row starts with an empty
							// list.
							List<string> lc_omit = new List<string>();

							// Required fields are read by name, not by ordinal, so this loop does
							// not depend on the +1 offset used elsewhere.
							foreach (string fieldName in requiredFields)
							{
								try
								{
									// Indexing by name and calling ToString makes the provider
									// convert the stored value. A value it cannot represent throws
									// here, inside the try, rather than later in the typed reads
									// of the switch.
									invalid = reader[fieldName].ToString();
								}
								catch (InvalidOperationException e)
								{
									// The provider's message text is matched by its start to
									// choose a more specific explanation, that the value is too
									// large for its field. Any other InvalidOperationException
									// message is passed through after "Reason:".
									if (e.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("wepen", reader, "Cannot read value from 'wepen." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", uk);
									else
										HealthCheckerFeedback.LogTableError("wepen", reader, "Cannot read value from 'wepen." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", uk);
									// Recording the field means the combined switch makes no typed
									// reads of this field for the rest of this row.
									lc_omit.Add(fieldName);
									// The first failure of the whole scan is logged with uk true.
									// From here on, every probe failure and every later
									// combined-check report passes false.
									uk = false;
								}
								catch (Exception e)
								{
									// Exceptions of other types are logged with their message, but
									// the field is not added to lc_omit. The combined checks
									// therefore still run on it for this row.
									HealthCheckerFeedback.LogTableError("wepen", reader, "Cannot read value from 'wepen." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", uk);
									uk = false;
								}

								// count rises once per probed field. With all 44 required fields
								// present, a batch message appears about every 2,273 rows (100000
								// / 44 ≈ 2272.7), and any remainder carries into the next row. If
								// requiredFields is empty, the counter never moves and no batch
								// messages appear, however large the table is.
								if (++count == 100000) 
								{ 
									// The counter is reset right after the message, so the next
									// batch message needs a full 100000 more probe reads.
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batches));
									count = 0; 
								}
							}

							// Each date field is read at its shifted ordinal, and nulls are
							// excluded before any typed read is attempted.
							foreach (KeyValuePair<int, string> fieldIndex in dateFields)
							{
								// Only years below 1899 go any further. A date in 1899 or later is
								// accepted without comment here.
								if ((!reader.IsDBNull(fieldIndex.Key)) && (reader.GetDateTime(fieldIndex.Key).Year < 1899))
								{
									// The value is read a second time to classify it. For example,
									// 14/03/1700 has a year below 1753 and is logged as an error,
									// 01/01/1800 falls between 1753 and 1898 and is logged as a
									// warning, and 01/01/1899 never reaches this line.
									DateTime vdt = reader.GetDateTime(fieldIndex.Key);
									// The date is shown as dd/MM/yyyy. Both reports pass true for
									// the last argument instead of uk and do not clear uk, so an
									// old date does not change the flag passed by later reports.
									if (vdt.Year < 1753) HealthCheckerFeedback.LogTableError("wepen", reader, "Invalid date '" + vdt.ToString("dd/MM/yyyy") + "' in field '" + fieldIndex.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else HealthCheckerFeedback.LogTableWarning("wepen", reader, "Suspect date '" + vdt.ToString("dd/MM/yyyy") + "' in field '" + fieldIndex.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A row counts as a stub only when a state column exists and its text
							// is exactly "2". For stubs, the five emptiness checks below log
							// warnings instead of errors. Without a state column, isStub is false
							// and those checks log errors.
							bool isStub = fieldNames.Contains("state") && (reader["state"].ToString() == "2");
							// Walks the combined list in the order it was built. Fields put in
							// lc_omit by a failed probe in this row are skipped entirely.
							foreach (KeyValuePair<int, string> fieldIndex in combinedFields)
							{
								// Only InvalidOperationException failures land in lc_omit, so a
								// field whose probe threw another exception type is still checked
								// here.
								if (!lc_omit.Contains(fieldIndex.Value))
								{
									// Cases are chosen by exact field name. A name added to
									// combinedFields without a matching case is ignored, and a
									// case without a matching add never runs.
									switch (fieldIndex.Value)
									{
										// Emptiness check under the Recommended rule, one of five
										// that follow the same stub-aware pattern.
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.Recommended))
											{
												// id counts as empty when it is null or when
												// GetDecimalSafe returns 0, so a zero id and a
												// missing id are reported the same way. For example,
												// a stub row with id 0 gets a warning, and any other
												// row with id 0 gets an error.
												if (reader.IsDBNull(fieldIndex.Key) || reader.GetDecimalSafe(fieldIndex.Key) == 0)
												{
													// For stubs the report is a warning rather than an
													// error. The message text is the same either way.
													if (isStub) HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.id' value is empty but should have a value", "id", "Unique ID", uk);
													else HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.id' value is empty but should have a value", "id", "Unique ID", uk);
													// Any emptiness report clears uk for the rest of the
													// scan, whether it was logged as a warning or an
													// error.
													uk = false;
												}
											}
											break;
										// Empty means null or equal to VariantBlankDate. Any other
										// date passes here, including one the old-year screen has
										// already flagged.
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.Recommended))
											{
												// GetDateTime is called only after IsDBNull returns
												// false, because the || stops at the first true
												// test.
												if (reader.IsDBNull(fieldIndex.Key) || reader.GetDateTime(fieldIndex.Key) == VariantBlankDate)
												{
													if (isStub) HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.datecreated' value is empty but should have a value", "id", "Unique ID", uk);
													else HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.datecreated' value is empty but should have a value", "id", "Unique ID", uk);
													uk = false;
												}
											}
											break;
										// Same rule as datecreated, applied to datemodified with
										// its own message text.
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.Recommended))
											{
												// Old dates in this field can also draw a report
												// from the old-year screen earlier in the same row.
												if (reader.IsDBNull(fieldIndex.Key) || reader.GetDateTime(fieldIndex.Key) == VariantBlankDate)
												{
													if (isStub) HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.datemodified' value is empty but should have a value", "id", "Unique ID", uk);
													else HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.datemodified' value is empty but should have a value", "id", "Unique ID", uk);
													uk = false;
												}
											}
											break;
										// state is read as a 16-bit integer and 0 counts as empty.
										// isStub, by contrast, compares the field's text with "2",
										// so the two tests read the column differently.
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.Recommended))
											{
												// A stub row by definition has state "2", so any row
												// this test finds empty is not a stub. Its report is
												// therefore an error unless the text of the field
												// equals "2" while GetInt16Safe returns 0.
												if (reader.IsDBNull(fieldIndex.Key) || reader.GetInt16Safe(fieldIndex.Key) == 0)
												{
													if (isStub) HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.state' value is empty but should have a value", "id", "Unique ID", uk);
													else HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.state' value is empty but should have a value", "id", "Unique ID", uk);
													uk = false;
												}
											}
											break;
										// Empty means null, or exactly the empty string returned
										// by GetStringSafe. wep_ref is also the key checked
										// against wname in the orphan stage, where blank values
										// are excluded from the join query.
										case "wep_ref":
											if (DoCheckRule(HealthCheckerRuleTypes.Recommended))
											{
												// The comparison is with the exact empty string, so
												// whatever GetStringSafe returns decides whether
												// padded values count as blank.
												if (reader.IsDBNull(fieldIndex.Key) || reader.GetStringSafe(fieldIndex.Key) == "")
												{
													if (isStub) HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.wep_ref' value is empty but should have a value", "id", "Unique ID", uk);
													else HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.wep_ref' value is empty but should have a value", "id", "Unique ID", uk);
													uk = false;
												}
											}
											break;
										// Range pattern shared by most numeric fields. Nulls are
										// skipped and zero is never flagged because of the value
										// != 0 guard. The floor of -999999999 is tested under
										// ValueGreaterThanZero and the ceiling of 9999999999 under
										// Restricted, both as warnings. For example, -1000000000
										// logs the minimum warning, 10000000000 logs the maximum
										// warning, and 250.75 passes both.
										case "wep_erct":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												// Each rule block repeats the IsDBNull test, because
												// either block can run without the other.
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													// The decimal is used only for the zero guard and
													// the message. The bound comparison itself is made
													// by FieldValueIsLess on the ordinal.
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													// A zero value short-circuits the &&, so
													// FieldValueIsLess is never called for it.
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_erct' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											// Restricted and ValueGreaterThanZero are checked
											// independently, so with both on a value is tested
											// against both bounds. No single value can fail both.
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// The literal 9999999999 is larger than int allows
													// and is held as a decimal here, together with the
													// field's value in the message.
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_erct' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Code fields combine three checks on one value:
										// membership in 0, 1 and 2 as a warning under ValidLookup,
										// then the range 0 to 9 as errors under the two bound
										// rules. For example, 5 draws only the unrecognized-code
										// warning, 12 draws that warning plus the maximum error,
										// and -1 draws the warning plus the minimum error.
										case "wep_erper":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidLookup))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// 0 is both a recognised code and excluded by every
													// guard, so a zero never produces a report from any
													// of the three checks.
													if ((value != 0) && (value != 1) && (value != 2))
													{
														// ToKeyDisplayText formats the code for the message.
														// The field name comes from fieldIndex.Value rather
														// than from a literal, unlike the range messages.
														HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wepen." + fieldIndex.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// For code fields the floor is 0 and failures are
													// errors, not the warnings used for the wide-range
													// fields.
													decimal lowestValidValue = 0;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_erper' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// The ceiling for codes is 9. A value from 3 to 9
													// passes here, yet it has already been warned about
													// as unrecognized above.
													decimal highestValidValue = 9;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_erper' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same wide-range warning checks as wep_erct. For example,
										// -1234567890 is below the floor of -999999999 and is
										// reported, while -999999 passes.
										case "wep_eect":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_eect' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_eect' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same three-step code check as wep_erper, with codes 0, 1
										// and 2 and bounds 0 to 9. For example, 9 passes both
										// bounds but is still warned about as an unrecognized
										// code.
										case "wep_eeper":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidLookup))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// The codes are compared as decimals, so 1.0 matches
													// 1 and is recognised, while 1.5 is not.
													if ((value != 0) && (value != 1) && (value != 2))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wepen." + fieldIndex.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = 0;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_eeper' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_eeper' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Wide-range warning checks. A null value skips both
										// checks entirely, because IsDBNull is tested before each
										// read.
										case "wep_eeavc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_eeavc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_eeavc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Code check again. For example, 2.5 equals none of 0, 1
										// or 2 and gets the unrecognized-code warning, but it lies
										// within 0 to 9, so no error follows.
										case "wep_avcper":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidLookup))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// A negative code such as -2 fails this test and
													// also the minimum check below, so it produces one
													// warning and one error.
													if ((value != 0) && (value != 1) && (value != 2))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wepen." + fieldIndex.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = 0;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_avcper' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_avcper' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Wide-range warning checks. For example, 123456789.00
										// lies well inside -999999999 to 9999999999 and produces
										// no report.
										case "wep_ter":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_ter' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_ter' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Negative values are allowed here. The floor is
										// -999999999, not 0, so -5 passes both checks.
										case "wep_tee":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tee' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tee' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// The floor has nine digits and the ceiling ten, so the
										// allowed span is lopsided: -999999999 at the bottom and
										// 9999999999 at the top.
										case "wep_teemc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_teemc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_teemc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Each rule block reads the value again with
										// GetDecimalSafe. The two blocks share nothing but the
										// ordinal.
										case "wep_termc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_termc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_termc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Reports from these wide-range fields are warnings with
										// the word expected, while the code fields log errors with
										// the word allowed. Copying a block for a new field
										// carries its severity with it.
										case "wep_tavc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tavc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tavc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// A value whose probe threw InvalidOperationException
										// never reaches this case for that row, because it is in
										// lc_omit. A value that failed with another exception type
										// still does.
										case "wep_ler":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_ler' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_ler' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// For example, 20000000000 is above 9999999999 and logs a
										// maximum warning. That warning passes uk true only if it
										// is the first value-scan issue of the whole scan.
										case "wep_lee":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lee' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lee' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// uk is cleared after a warning from either bound, so
										// every later issue, on this row or any following row, is
										// logged with false.
										case "wep_leemc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_leemc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_leemc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// With ValueGreaterThanZero off and Restricted on, only
										// the ceiling is tested. With both off, this case reads no
										// value at all.
										case "wep_lermc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lermc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lermc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same pair of bound checks. For example, -999999999.5
										// lies below the floor and triggers the minimum warning.
										case "wep_lavc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lavc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lavc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// The fields from here to wep_lsavc repeat the same
										// wide-range pattern. Only the case label and the name
										// inside both messages change.
										case "wep_tser":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tser' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tser' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// A stored 0.00 comes back from GetDecimalSafe as zero and
										// is stopped by the guard, so no bound is consulted.
										case "wep_tsee":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tsee' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tsee' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Adding a field with this pattern takes edits in step:
										// the combinedFields add, a case label here, and the field
										// name in both messages. A required-field entry is also
										// needed if it should be probed.
										case "wep_tseemc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tseemc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tseemc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// The message embeds the decimal through String.Format's
										// default formatting, so a value keeps the scale it was
										// read with when shown.
										case "wep_tsermc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tsermc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tsermc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// For example, with only Restricted on, -2000000000 goes
										// unreported, because the floor is tested only under
										// ValueGreaterThanZero.
										case "wep_tsavc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tsavc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tsavc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// For example, 9999999999.01 is above the ceiling and is
										// reported as greater than the expected maximum.
										case "wep_lser":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lser' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lser' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Both checks need the column to be non-null at this row's
										// ordinal. A null skips both, and no emptiness rule
										// applies to this field.
										case "wep_lsee":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lsee' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lsee' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same wide-range warnings. Typed reads use the ordinal
										// from combinedFields, which already includes the recno
										// offset.
										case "wep_lseemc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lseemc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lseemc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// For example, a row with -3000000000 here and 0 in every
										// other numeric field produces exactly one warning from
										// this case.
										case "wep_lsermc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lsermc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lsermc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same checks as wep_tsavc. Reports name the row through
										// the id field under the "Unique ID" label, like every
										// other call in this method.
										case "wep_lsavc":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lsavc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lsavc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Wide-range warnings. For example, 9999999999 is the
										// ceiling itself, and 99999999999 exceeds it by a factor
										// of ten and is reported.
										case "wep_tpenb":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tpenb' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tpenb' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// A value that passes GetDecimalSafe but is out of range
										// produces at most one warning here, because no value can
										// be both below the floor and above the ceiling.
										case "wep_lpenb":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lpenb' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lpenb' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same pattern. Because uk may already be false from
										// earlier fields in the scan, the flag this case passes
										// depends on everything logged before it.
										case "wep_tspenb":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tspenb' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tspenb' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Last of the penb fields. Its checks are the same
										// warnings with bounds -999999999 and 9999999999.
										case "wep_lspenb":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lspenb' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lspenb' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// wep_rsn accepts twelve codes, 0 to 11, but its bounds
										// are -9 and 99 and failures are errors. For example, 12
										// gets only the unrecognized-code warning, 100 gets that
										// warning plus the maximum error, -10 gets the warning
										// plus the minimum error, and -3 gets only the warning.
										case "wep_rsn":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidLookup))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// The chain of inequalities rejects anything outside
													// the whole numbers 0 to 11, so a fractional value
													// such as 4.5 matches none and is warned about.
													if ((value != 0) && (value != 1) && (value != 2) && (value != 3) && (value != 4) && (value != 5) && (value != 6) && (value != 7) && (value != 8) && (value != 9) && (value != 10) && (value != 11))
													{
														// The codes in the message are listed in text order,
														// with 10 and 11 after 1 rather than in numeric
														// order.
														HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wepen." + fieldIndex.Value + "'. Recognized codes are '0, 1, 10, 11, 2, 3, 4, 5, 6, 7, 8, 9'", "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// The floor here is -9 rather than 0. The range
													// check therefore lets small negatives through,
													// which the lookup above has already warned about.
													decimal lowestValidValue = -9;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_rsn' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// The ceiling of 99 is far above the highest
													// recognised code of 11, so values 12 to 99 draw
													// only the lookup warning.
													decimal highestValidValue = 99;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_rsn' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Back to the wide-range warning pattern, for the pr
										// fields down to wep_prpenb.
										case "wep_prer":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_prer' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_prer' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// For example, -500 passes both checks, because negatives
										// down to -999999999 are within range.
										case "wep_pree":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_pree' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_pree' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same checks. A value too large for the provider to read
										// shows up in the probe, not here, because it is then in
										// lc_omit.
										case "wep_prpenb":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_prpenb' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_prpenb' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Two codes, 0 and 1, with bounds 0 to 9 logged as errors.
										// For example, 2 gets only the unrecognized-code warning,
										// 10 gets that warning plus the maximum error, and -1 gets
										// the warning plus the minimum error.
										case "wep_lphold":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidLookup))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													// A value of 1 passes all three checks, and 0 is
													// excluded by the guards, so only other values are
													// reported.
													if ((value != 0) && (value != 1))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wepen." + fieldIndex.Value + "'. Recognized codes are '0, 1'", "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = 0;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_lphold' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_lphold' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same two-code check as wep_lphold, with the same bounds
										// and the same severities.
										case "wep_tphold":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidLookup))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													if ((value != 0) && (value != 1))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'wepen." + fieldIndex.Value + "'. Recognized codes are '0, 1'", "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = 0;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_tphold' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableError("wepen", reader, String.Format("Field 'wepen.wep_tphold' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Wide-range warnings again, for the earn fields. For
										// example, 75000 passes both bounds.
										case "wep_tearn":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tearn' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tearn' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same checks as wep_tearn. A null value skips both
										// blocks.
										case "wep_learn":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_learn' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_learn' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// For example, -999999999.01 is just below the floor and
										// draws the minimum warning.
										case "wep_tsearn":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tsearn' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tsearn' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same checks. Whichever warning fires first in the whole
										// scan carries uk true, which could be this field if
										// nothing earlier was reported.
										case "wep_lsearn":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lsearn' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lsearn' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Wide-range warnings for the pp fields. For example,
										// 12000000000 exceeds the ceiling and is reported.
										case "wep_erpp":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_erpp' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_erpp' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Same pattern as wep_erpp, with the field name changed in
										// both messages.
										case "wep_tserpp":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tserpp' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_tserpp' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											break;
										// Last case. Its checks match wep_erpp's, and after it the
										// foreach moves to the next listed field or, after the
										// last one, back to the while loop for the next row.
										case "wep_lserpp":
											if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanZero))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal lowestValidValue = -999999999;
													if ((value != 0) && reader.FieldValueIsLess(fieldIndex.Key, lowestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lserpp' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.Restricted))
											{
												if (!reader.IsDBNull(fieldIndex.Key))
												{
													decimal value = reader.GetDecimalSafe(fieldIndex.Key);
													decimal highestValidValue = 9999999999;
													if ((value != 0) && reader.FieldValueIsGreater(fieldIndex.Key, highestValidValue))
													{
														HealthCheckerFeedback.LogTableWarning("wepen", reader, String.Format("Field 'wepen.wep_lserpp' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", uk);
														uk = false;
													}
												}
											}
											// Ends the last case. Since no case falls through,
											// each field runs only its own checks.
											break;
									}
								}
							}
						}
						// Closes the reader whether the loop ended at the last row or on
						// cancellation. Each later stage opens its own reader into a new local.
						reader.Close(); reader = null;
					}

					// Closes the timing key opened at the start of the scan. It runs even when the
					// reader was null.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,Summary,Invalid values");
				}

				// The duplicate stage is not skipped by a cancelled scan outright. It checks the
				// cancel flag before querying, and its start and end times are logged either way.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,Summary,Duplicates");
					// Without an id column the duplicate query is never issued, though the timing
					// pair is still logged.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Groups by id and keeps only ids with more than one row, so each returned
						// row is one repeated id rather than one repeated record. For example, an
						// id stored three times yields a single row and a single error.
						var reader = Database.GetDataReader("SELECT id, count(*) FROM wepen GROUP BY id HAVING count(*) > 1", "wepen", "");
						if (reader != null)
						{
							int count = 0;
							// The loop reads every returned group. Unlike the scan loop, it does
							// not check the cancel flag between rows.
							while (reader.Read())
							{
								// The last argument is true for the first duplicate and again
								// every 100000 rows, because count wraps. Rows 1 and 100001 pass
								// true, and rows 2 to 100000 pass false. GetExpression supplies
								// the grouped id for the message.
								HealthCheckerFeedback.LogTableError("wepen", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
								// count serves only the flag above. Resetting it to 0 at 100000
								// makes the next row's comparison true.
								if (++count == 100000) count = 0;
							}
							reader.Close(); reader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,Summary,Duplicates");
				}

				// Runs four independent orphan checks, one per parent table. Each needs the child
				// column in wepen and the key column in the parent, a missing column skips that
				// check without a message, and cancellation is rechecked before each one.
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
				{
					// wep_code must exist in wepen. Without it, this check logs no timing and no
					// phase message.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wep_code"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,wpnsc,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// Fetches the parent's field names so the join is attempted only when
						// wps_code exists. If it does not, no query runs, but this check's start
						// and end times are still logged.
						string[] parentFieldNames = Database.GetAllFieldNames("wpnsc", "wepen");
						if (parentFieldNames.Contains("wps_code"))
						{
							// FoxPro SQL. The left outer join keeps every child row, and IsNull on
							// the parent key keeps only children with no match. Children whose
							// wep_code is the empty string are excluded, so blank keys are never
							// orphans. For example, a child with wep_code X1 and no wpnsc row
							// whose wps_code equals X1 is returned. RecNo() again comes first in
							// each row.
							var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wepen child LEFT OUTER JOIN wpnsc parent on child.wep_code == parent.wps_code where IsNull(parent.wps_code) and (child.wep_code != \"\") ", "wepen", "");
							if (reader != null)
							{
								int count = 0;
								while (reader.Read())
								{
									// Reads the child key by name for the message. The count == 0
									// flag follows the same wrap-at-100000 pattern as the
									// duplicate stage, so it is true for the first orphan of this
									// parent check.
									HealthCheckerFeedback.LogTableError("wepen", reader, "Referential integrity issue. No matching record can be found in 'wpnsc' for foreign key '" + reader["wep_code"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
									if (++count == 100000) count = 0;
								}
								reader.Close(); reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,wpnsc,Orphans");
					}
					// Second orphan check: wep_cpgp against wpngp.wpg_code. It has its own timing
					// key, so each parent check is timed separately.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wep_cpgp"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,wpngp,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// The parent table must have wpg_code, or the join is skipped while the
						// timing pair is still logged.
						string[] parentFieldNames = Database.GetAllFieldNames("wpngp", "wepen");
						if (parentFieldNames.Contains("wpg_code"))
						{
							// Same left-join pattern. Rows with a blank wep_cpgp are left out, and
							// only non-blank keys with no wpngp match are returned.
							var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wepen child LEFT OUTER JOIN wpngp parent on child.wep_cpgp == parent.wpg_code where IsNull(parent.wpg_code) and (child.wep_cpgp != \"\") ", "wepen", "");
							if (reader != null)
							{
								int count = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("wepen", reader, "Referential integrity issue. No matching record can be found in 'wpngp' for foreign key '" + reader["wep_cpgp"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
									if (++count == 100000) count = 0;
								}
								reader.Close(); reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,wpngp,Orphans");
					}
					// Third orphan check: wep_cpps against wpnps.wpo_code, gated the same way by
					// cancellation and column existence.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wep_cpps"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,wpnps,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						string[] parentFieldNames = Database.GetAllFieldNames("wpnps", "wepen");
						if (parentFieldNames.Contains("wpo_code"))
						{
							// Returns wepen rows whose non-blank wep_cpps matches no wpo_code in
							// wpnps. Each returned row produces one referential-integrity error.
							var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wepen child LEFT OUTER JOIN wpnps parent on child.wep_cpps == parent.wpo_code where IsNull(parent.wpo_code) and (child.wep_cpps != \"\") ", "wepen", "");
							if (reader != null)
							{
								int count = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("wepen", reader, "Referential integrity issue. No matching record can be found in 'wpnps' for foreign key '" + reader["wep_cpps"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
									if (++count == 100000) count = 0;
								}
								reader.Close(); reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,wpnps,Orphans");
					}
					// Fourth orphan check: wep_ref against wname.wn_ref. A blank wep_ref is
					// reported by the emptiness check in the value scan, and this query excludes
					// it.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wep_ref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,wname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						string[] parentFieldNames = Database.GetAllFieldNames("wname", "wepen");
						if (parentFieldNames.Contains("wn_ref"))
						{
							// Same join shape. The first orphan found here gets the true flag,
							// independent of the three checks above.
							var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wepen child LEFT OUTER JOIN wname parent on child.wep_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.wep_ref != \"\") ", "wepen", "");
							if (reader != null)
							{
								int count = 0;
								while (reader.Read())
								{
									HealthCheckerFeedback.LogTableError("wepen", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["wep_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
									if (++count == 100000) count = 0;
								}
								reader.Close(); reader = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,wname,Orphans");
					}
					// Logs the end time under the overall orphan key after all four parent checks.
					// It runs only when the OrphanedRecords rule is on.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,Orphans");
				}
			}
			// Runs whether or not the table exists, closing the phase opened at the top. When the
			// table is missing, this and the phase start are the only feedback the method gives.
			HealthCheckerFeedback.LogPhaseEnd();
		}
    }
}
