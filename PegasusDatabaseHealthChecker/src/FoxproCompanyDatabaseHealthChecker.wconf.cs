/*
 * Checks the optional wconf table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback. Once the table is known to exist, the field names are read once and used
 * to build three lists: fields that must be readable, date fields, and fields with mandatory,
 * range, code or pattern rules. Only fields the table really has go into these lists. One
 * forward-only scan over every row, with RecNo() added as a leading column, then applies those
 * checks record by record. When enabled, a grouped query follows that reports repeated id values.
 * The shared _firstError flag and the reader ordinals worked out from the field-name array link
 * the list-building step to the scan.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs all wconf checks inside one feedback phase and reports only through
		/// HealthCheckerFeedback. Which checks run depends on three things: DoCheckRule for each
		/// rule type, IsPreMigrationHealthCheck, and which field names the table actually has. A
		/// field missing from the table quietly drops its checks and does not raise anything.
		/// Readers are opened, scanned to the end or until cancellation, and closed in strict
		/// sequence, so only one reader is open at any time.
		/// </summary>
		private void ValidateTable_wconf()
		{
			// Opens the feedback phase that LogPhaseEnd closes at the end of the method. Both
			// calls run even when the table is absent, so every call of this method logs a started
			// and an ended phase.
			HealthCheckerFeedback.LogPhaseStart("Table wconf", "wconf", "Co. Online Filing");

			// Check whether the table exists before trying to validate its contents
			if (!Database.DoesTableExist("wconf"))
			{
				// Ignore the table if it doesn't exist - it's optional
			}
			else
			{
				// Field names are fetched once and reused for every existence test and ordinal
				// lookup below. The LINQ Contains calls use default string equality, which is
				// case-sensitive. The names returned here must therefore match the lower-case
				// spellings in the checks; a field reported as "ID" would count as missing and its
				// checks would be skipped.
				string [] _existingFields = Database.GetAllFieldNames("wconf", "");

				//
				// Check table fields canBeNull property
				// 
				List<string> _notNullableFields = new List<string>();
				// Not Null Field 'id'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("id")) _notNullableFields.Add("id");
				// Not Null Field 'wco_easpts'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_easpts")) _notNullableFields.Add("wco_easpts");
				// Not Null Field 'wco_epsst'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_epsst")) _notNullableFields.Add("wco_epsst");
				// Not Null Field 'wco_rec01'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec01")) _notNullableFields.Add("wco_rec01");
				// Not Null Field 'wco_rec02'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec02")) _notNullableFields.Add("wco_rec02");
				// Not Null Field 'wco_rec03'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec03")) _notNullableFields.Add("wco_rec03");
				// Not Null Field 'wco_rec04'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec04")) _notNullableFields.Add("wco_rec04");
				// Not Null Field 'wco_rec05'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec05")) _notNullableFields.Add("wco_rec05");
				// Not Null Field 'wco_rec06'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec06")) _notNullableFields.Add("wco_rec06");
				// Not Null Field 'wco_rec07'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec07")) _notNullableFields.Add("wco_rec07");
				// Not Null Field 'wco_rec08'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec08")) _notNullableFields.Add("wco_rec08");
				// Not Null Field 'wco_rec09'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec09")) _notNullableFields.Add("wco_rec09");
				// Not Null Field 'wco_rec10'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec10")) _notNullableFields.Add("wco_rec10");
				// Not Null Field 'wco_rec11'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec11")) _notNullableFields.Add("wco_rec11");
				// Not Null Field 'wco_q01'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_q01")) _notNullableFields.Add("wco_q01");
				// Not Null Field 'wco_q02'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_q02")) _notNullableFields.Add("wco_q02");
				// Not Null Field 'wco_q03'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_q03")) _notNullableFields.Add("wco_q03");
				// Not Null Field 'wco_q04'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_q04")) _notNullableFields.Add("wco_q04");
				// Not Null Field 'wco_q05'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_q05")) _notNullableFields.Add("wco_q05");
				// Not Null Field 'wco_q06'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_q06")) _notNullableFields.Add("wco_q06");
				// Not Null Field 'wco_nxtrst'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_nxtrst")) _notNullableFields.Add("wco_nxtrst");
				// Not Null Field 'wco_utrtyp'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_utrtyp")) _notNullableFields.Add("wco_utrtyp");
				// Not Null Field 'wco_utr'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_utr")) _notNullableFields.Add("wco_utr");
				// Not Null Field 'wco_pepsst'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_pepsst")) _notNullableFields.Add("wco_pepsst");
				// Not Null Field 'wco_empal'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_empal")) _notNullableFields.Add("wco_empal");
				// Not Null Field 'wco_taxmth'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_taxmth")) _notNullableFields.Add("wco_taxmth");
				// Not Null Field 'wco_epstxm'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_epstxm")) _notNullableFields.Add("wco_epstxm");
				// Not Null Field 'wco_lvduey'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_lvduey")) _notNullableFields.Add("wco_lvduey");
				// Not Null Field 'wco_lvalwy'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_lvalwy")) _notNullableFields.Add("wco_lvalwy");
				// Not Null Field 'wco_rec12'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec12")) _notNullableFields.Add("wco_rec12");
				// Not Null Field 'wco_pepsec'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_pepsec")) _notNullableFields.Add("wco_pepsec");
				// Not Null Field 'wco_cepsec'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_cepsec")) _notNullableFields.Add("wco_cepsec");
				// Not Null Field 'wco_dp6hw'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_dp6hw")) _notNullableFields.Add("wco_dp6hw");
				// Not Null Field 'wco_dp9hw'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_dp9hw")) _notNullableFields.Add("wco_dp9hw");
				// Not Null Field 'wco_rec13'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec13")) _notNullableFields.Add("wco_rec13");
				// Not Null Field 'wco_rec14'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec14")) _notNullableFields.Add("wco_rec14");
				// Not Null Field 'wco_rec15'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec15")) _notNullableFields.Add("wco_rec15");
				// Not Null Field 'wco_rec16'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNullable) && _existingFields.Contains("wco_rec16")) _notNullableFields.Add("wco_rec16");


				// Date fields
				List<KeyValuePair<int, string>> _dateFields = new List<KeyValuePair<int, string>>();
				// Date Field 'datecreated'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("datecreated")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				// Date Field 'datemodified'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("datemodified")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				// Date Field 'wco_epsd'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_epsd")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_epsd") + 1, "wco_epsd"));
				// Date Field 'wco_cease'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_cease")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_cease") + 1, "wco_cease"));
				// Date Field 'wco_nopfrd'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_nopfrd")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_nopfrd") + 1, "wco_nopfrd"));
				// Date Field 'wco_noptod'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_noptod")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_noptod") + 1, "wco_noptod"));
				// Date Field 'wco_pinfrd'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_pinfrd")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_pinfrd") + 1, "wco_pinfrd"));
				// Date Field 'wco_pintod'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_pintod")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_pintod") + 1, "wco_pintod"));
				// Date Field 'wco_pepsed'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_pepsed")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_pepsed") + 1, "wco_pepsed"));
				// Date Field 'wco_cepsed'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_cepsed")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_cepsed") + 1, "wco_cepsed"));
				// Date Field 'wco_dtcdt'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_dtcdt")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_dtcdt") + 1, "wco_dtcdt"));
				// Date Field 'wco_dtcfd'
				if (DoCheckRule(HealthCheckerRuleTypes.FieldDateType) && _existingFields.Contains("wco_dtcfd")) _dateFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_dtcfd") + 1, "wco_dtcfd"));

				// Numeric fields
				List<KeyValuePair<int, string>> _numericFields = new List<KeyValuePair<int, string>>();
				// Numeric Field 'id'
				if (_existingFields.Contains("id")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("id") + 1, "id"));
				// Numeric Field 'datecreated'
				if (_existingFields.Contains("datecreated")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				// Numeric Field 'datemodified'
				if (_existingFields.Contains("datemodified")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				// Numeric Field 'state'
				if (_existingFields.Contains("state")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("state") + 1, "state"));
				// Numeric Field 'wco_easpts'
				if (_existingFields.Contains("wco_easpts")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_easpts") + 1, "wco_easpts"));
				// Numeric Field 'wco_epsst'
				if (_existingFields.Contains("wco_epsst")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_epsst") + 1, "wco_epsst"));
				// Numeric Field 'wco_rec01'
				if (_existingFields.Contains("wco_rec01")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec01") + 1, "wco_rec01"));
				// Numeric Field 'wco_rec02'
				if (_existingFields.Contains("wco_rec02")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec02") + 1, "wco_rec02"));
				// Numeric Field 'wco_rec03'
				if (_existingFields.Contains("wco_rec03")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec03") + 1, "wco_rec03"));
				// Numeric Field 'wco_rec04'
				if (_existingFields.Contains("wco_rec04")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec04") + 1, "wco_rec04"));
				// Numeric Field 'wco_rec05'
				if (_existingFields.Contains("wco_rec05")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec05") + 1, "wco_rec05"));
				// Numeric Field 'wco_rec06'
				if (_existingFields.Contains("wco_rec06")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec06") + 1, "wco_rec06"));
				// Numeric Field 'wco_rec07'
				if (_existingFields.Contains("wco_rec07")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec07") + 1, "wco_rec07"));
				// Numeric Field 'wco_rec08'
				if (_existingFields.Contains("wco_rec08")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec08") + 1, "wco_rec08"));
				// Numeric Field 'wco_rec09'
				if (_existingFields.Contains("wco_rec09")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec09") + 1, "wco_rec09"));
				// Numeric Field 'wco_rec10'
				if (_existingFields.Contains("wco_rec10")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec10") + 1, "wco_rec10"));
				// Numeric Field 'wco_rec11'
				if (_existingFields.Contains("wco_rec11")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec11") + 1, "wco_rec11"));
				// Numeric Field 'wco_q01'
				if (_existingFields.Contains("wco_q01")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_q01") + 1, "wco_q01"));
				// Numeric Field 'wco_q02'
				if (_existingFields.Contains("wco_q02")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_q02") + 1, "wco_q02"));
				// Numeric Field 'wco_q03'
				if (_existingFields.Contains("wco_q03")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_q03") + 1, "wco_q03"));
				// Numeric Field 'wco_q04'
				if (_existingFields.Contains("wco_q04")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_q04") + 1, "wco_q04"));
				// Numeric Field 'wco_q05'
				if (_existingFields.Contains("wco_q05")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_q05") + 1, "wco_q05"));
				// Numeric Field 'wco_q06'
				if (_existingFields.Contains("wco_q06")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_q06") + 1, "wco_q06"));
				// Numeric Field 'wco_nxtrst'
				if (_existingFields.Contains("wco_nxtrst")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_nxtrst") + 1, "wco_nxtrst"));
				// Numeric Field 'wco_utrtyp'
				if (_existingFields.Contains("wco_utrtyp")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_utrtyp") + 1, "wco_utrtyp"));
				// Numeric Field 'wco_utr'
				if (_existingFields.Contains("wco_utr")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_utr") + 1, "wco_utr"));
				// Numeric Field 'wco_pepsst'
				if (_existingFields.Contains("wco_pepsst")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_pepsst") + 1, "wco_pepsst"));
				// Numeric Field 'wco_empal'
				if (_existingFields.Contains("wco_empal")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_empal") + 1, "wco_empal"));
				// Numeric Field 'wco_acno'
				if (_existingFields.Contains("wco_acno")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_acno") + 1, "wco_acno"));
				// Numeric Field 'wco_acsor'
				if (_existingFields.Contains("wco_acsor")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_acsor") + 1, "wco_acsor"));
				// Numeric Field 'wco_taxmth'
				if (_existingFields.Contains("wco_taxmth")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_taxmth") + 1, "wco_taxmth"));
				// Numeric Field 'wco_epstxm'
				if (_existingFields.Contains("wco_epstxm")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_epstxm") + 1, "wco_epstxm"));
				// Numeric Field 'wco_lvduey'
				if (_existingFields.Contains("wco_lvduey")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_lvduey") + 1, "wco_lvduey"));
				// Numeric Field 'wco_lvalwy'
				if (_existingFields.Contains("wco_lvalwy")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_lvalwy") + 1, "wco_lvalwy"));
				// Numeric Field 'wco_rec12'
				if (_existingFields.Contains("wco_rec12")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec12") + 1, "wco_rec12"));
				// Numeric Field 'wco_pepsec'
				if (_existingFields.Contains("wco_pepsec")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_pepsec") + 1, "wco_pepsec"));
				// Numeric Field 'wco_cepsec'
				if (_existingFields.Contains("wco_cepsec")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_cepsec") + 1, "wco_cepsec"));
				// Numeric Field 'wco_dp6hw'
				if (_existingFields.Contains("wco_dp6hw")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_dp6hw") + 1, "wco_dp6hw"));
				// Numeric Field 'wco_dp9hw'
				if (_existingFields.Contains("wco_dp9hw")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_dp9hw") + 1, "wco_dp9hw"));
				// Numeric Field 'wco_rec13'
				if (_existingFields.Contains("wco_rec13")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec13") + 1, "wco_rec13"));
				// Numeric Field 'wco_rec14'
				if (_existingFields.Contains("wco_rec14")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec14") + 1, "wco_rec14"));
				// Numeric Field 'wco_rec15'
				if (_existingFields.Contains("wco_rec15")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec15") + 1, "wco_rec15"));
				// Numeric Field 'wco_rec16'
				if (_existingFields.Contains("wco_rec16")) _numericFields.Add(new KeyValuePair<int, string>(_existingFields.GetArrayIndex("wco_rec16") + 1, "wco_rec16"));


					// Declared outside both the scan block and the duplicate block because the
					// same variable holds two readers in turn: first the full-row scan, then the
					// grouped duplicate query. Each is closed and set to null before the next one
					// is assigned.
					OleDbDataReader _reader;

					// The scan is skipped only when all three lists are empty. The numeric list is
					// not gated by any DoCheckRule call, so it has entries whenever at least one
					// of its fields exists. In that case the scan still reads every row even if
					// every rule type is disabled, but nothing is logged.
					if (_notNullableFields.Count > 0 || _dateFields.Count > 0 || _numericFields.Count > 0)
					{
						// Tells the user the row-by-row phase has begun. Progress inside it is
						// reported later through the numbered batch messages, which appear only
						// once enough field reads have accumulated.
						HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
						// Starts a timing entry under a comma-separated key. LogEndTime after the
						// scan closes it using the identical string, so the two keys must be
						// changed together.
						HealthCheckerFeedback.LogStartTime("DHC.Table.wconf,Summary,Invalid values");

						// RecNo() adds a record-number column at ordinal 0, ahead of the table's
						// own columns. That is why every ordinal stored in the date and numeric
						// lists is the field's array position plus one. It depends on
						// GetAllFieldNames returning names in the same order as the columns
						// produced by *. For example, a field at position 3 of the name array is
						// read at reader ordinal 4. The not-nullable loop reads by name and does
						// not depend on this offset.
						_reader = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM wconf", "wconf", "");

						// If the reader is null, the whole row scan is skipped, but the matching
						// end time below is still logged so the timing pair stays balanced.
						if (_reader != null)
						{
							// Counts individual field reads in the readability loop, not rows, and
							// carries over from one row to the next. With all 38 not-nullable
							// fields present, 100000 reads are reached roughly every 2632 rows
							// (100000 / 38 ≈ 2631.6), so progress messages appear at about that
							// row spacing.
							int _commitCount = 0;
							// Starts as true and is cleared after the first logged problem in the
							// scan. It is passed to most Log calls, so only the first reported
							// issue of the scan carries true. The date checks pass a literal true
							// instead and leave this flag unchanged.
							bool _firstError = true;
							// Numbers the progress messages. It is pre-incremented where used, so
							// the first message reads "batch 1", the next "batch 2", and so on for
							// the whole scan.
							int _batch = 0;
							// Receives each readable not-nullable value as a string. Its content
							// is not inspected afterwards; only whether the read threw matters.
							string _thisValue = string.Empty;

							// Cancellation is tested before each Read, so a cancel takes effect
							// after the current row's checks finish. The loop then exits and the
							// reader is closed below, exactly as after the last row.
							while (!HealthCheckerFeedback.Result.ProcessCancelled && _reader.Read())
							{
								// Collects, for this row only, the fields whose read threw
								// InvalidOperationException. The numeric checks later skip these
								// fields, so a value that already failed to convert is not read
								// again in the same row. The list is recreated for each row, so a
								// problem in one record does not hide checks on the next.
								List<string> _cannotGetValueFields = new List<string>();

								// Handle fields that can't be null
								foreach (string _fieldName in _notNullableFields)
								{
									// The read itself is the test. Converting the stored value for
									// this field can throw when the provider cannot represent it,
									// and that exception decides what gets logged.
									try
									{
										// Indexing by name means this loop does not depend on the
										// ordinal offset from the RecNo() column. Every field in
										// _notNullableFields is read in each row.
										_thisValue = _reader[_fieldName].ToString();
									}
									catch (InvalidOperationException _e)
									{
										// A provider message beginning with this Decimal text is
										// rewritten as a plainer explanation that the stored value
										// is too large for the field. Any other
										// InvalidOperationException is reported with its own
										// message appended. Both branches identify the record by
										// the id field under the label "Id".
										if (_e.Message.StartsWith("The provider could not determine the Decimal value"))
											HealthCheckerFeedback.LogTableError("wconf", _reader, "Cannot read value from '" + "wconf" + "." + _fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", _firstError);
										else
											HealthCheckerFeedback.LogTableError("wconf", _reader, "Cannot read value from '" + "wconf" + "." + _fieldName + "'. Reason: " + _e.Message + ".", "id", "Id", _firstError);
										// Only this exception type marks the field as unreadable
										// for the rest of the row. An exception of any other type
										// is logged by the next handler but does not add the field
										// here, so the numeric checks later in the row still run
										// against it.
										_cannotGetValueFields.Add(_fieldName);
										_firstError = false;
									}
									catch (Exception _e)
									{
										// Handles every other read failure. It logs with the
										// exception's message and moves on to the next field; the
										// scan carries on.
										HealthCheckerFeedback.LogTableError("wconf", _reader, "Cannot read value from '" + "wconf" + "." + _fieldName + "'. Reason: " + _e.Message + ".", "id", "Id", _firstError);
										_firstError = false;
									}
									// The pre-increment means the message fires on exactly the
									// 100000th read, and the counter then resets to zero. Reads
									// made by the date and numeric checks are not counted.
									if (++_commitCount == 100000)
									{
										// Example: the first time the counter reaches 100000,
										// _batch becomes 1 and "Checking for invalid values batch
										// 1" is logged; the next 100000 reads produce batch 2.
										HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++_batch));
										_commitCount = 0;
									}
								}

								// Handle date fields
								foreach (KeyValuePair<int, string> _field in _dateFields)
								{
									// Dates in the year 1899 or later are accepted without a
									// message; only earlier years go on to the two-level test
									// below. A null date is skipped entirely, and empty-date
									// handling for datecreated and datemodified is left to the
									// mandatory checks.
									if (!_reader.IsDBNull(_field.Key) && _reader.GetDateTime(_field.Key).Year < 1899)
									{
										// The date is read a second time at the same ordinal for
										// the messages. It holds the same value the outer
										// condition tested.
										DateTime _thisDate = _reader.GetDateTime(_field.Key);
										// Before 1753 is an error, and 1753 to 1898 is a warning.
										// Example: year 1752 logs an error, 1800 logs a
										// suspect-date warning, and 1899 fails the outer test and
										// logs nothing. The date is shown as dd/MM/yyyy and the
										// record is identified by id under the label "Unique ID".
										if (_thisDate.Year < 1753)
											HealthCheckerFeedback.LogTableError("wconf", _reader, "Invalid date '" + _thisDate.ToString("dd/MM/yyyy") + "' in field '" + _field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Suspect date '" + _thisDate.ToString("dd/MM/yyyy") + "' in field '" + _field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}

								// Check the fields are not null or empty
								bool _record_belongs_to_in_process_InvoiceTransfer = (_existingFields.Contains("state") && _reader["state"].ToString() == "2");
								// Every field in the numeric list is visited in each row, and a
								// switch on its name picks the checks. The state flag set just
								// above reads "state" by name. It is true only when that field
								// exists and its text is exactly "2". Such a record has its
								// mandatory-field failures logged as warnings instead of errors;
								// range, code and pattern checks are not affected by it.
								foreach (KeyValuePair<int, string> _field in _numericFields)
								{
									// Fields whose read threw InvalidOperationException earlier in
									// this row are passed over here. Fields that failed with any
									// other exception are still checked.
									if (!_cannotGetValueFields.Contains(_field.Value))
									{
										// Each name added to _numericFields above has a case here.
										// A name with no matching case would simply pass through
										// the switch without any check.
										switch (_field.Value)
										{
											// The id field only has the mandatory rule. Its
											// uniqueness is tested separately by the duplicate
											// query after the scan.
											case "id":
												{
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMandatory))
													{
														// Because && binds more tightly than ||, this reads
														// as "null, or (zero and not a pre-migration
														// check)". A null id is reported in every run, while
														// an id of 0 is reported only outside pre-migration
														// checks. Example: id = 0 during a pre-migration run
														// logs nothing.
														if (_reader.IsDBNull(_field.Key) || _reader.GetDecimalSafe(_field.Key) == decimal.Zero && !IsPreMigrationHealthCheck)
														{
															// When the record's state text is "2", the empty id
															// is logged as a warning; otherwise it is logged as
															// an error with the same message.
															if (_record_belongs_to_in_process_InvoiceTransfer)
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Field 'wconf.id' value is empty but should have a value", "id", "Id", _firstError);
															else
																HealthCheckerFeedback.LogTableError("wconf", _reader, "Field 'wconf.id' value is empty but should have a value", "id", "Id", _firstError);
															// Cleared after either the warning or the error, so
															// later issues in the scan pass false.
															_firstError = false;
														}
													}
													// Ends the id case. Every case closes with its own
													// break because C# does not allow one case to fall
													// through into the next.
													break;
												}
											// Although it sits in the numeric list, datecreated is
											// read here with GetDateTime at its ordinal. It
											// therefore needs a date-typed column at the position
											// worked out from the name array.
											case "datecreated":
												{
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMandatory))
													{
														// A null, or a date equal to VariantBlankDate,
														// counts as empty. Any other date passes here,
														// however old; very old dates are left to the date
														// checks earlier in the row.
														if (_reader.IsDBNull(_field.Key) || _reader.GetDateTime(_field.Key) == VariantBlankDate)
														{
															// Same downgrade as for id: when the state text is
															// "2" this becomes a warning, otherwise an error.
															if (_record_belongs_to_in_process_InvoiceTransfer)
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Field 'wconf.datecreated' value is empty but should have a value", "id", "Id", _firstError);
															else
																HealthCheckerFeedback.LogTableError("wconf", _reader, "Field 'wconf.datecreated' value is empty but should have a value", "id", "Id", _firstError);
															// Cleared after either outcome, so only the first
															// issue in the scan is flagged as first.
															_firstError = false;
														}
													}
													// Ends the datecreated case. A datecreated value
													// that fails this test may also have caused a date
													// warning earlier in the same row.
													break;
												}
											// The datemodified check mirrors datecreated exactly,
											// including the VariantBlankDate comparison and the
											// state-based downgrade.
											case "datemodified":
												{
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMandatory))
													{
														// A null or VariantBlankDate value counts as empty.
														// A real but very old date is not reported here.
														if (_reader.IsDBNull(_field.Key) || _reader.GetDateTime(_field.Key) == VariantBlankDate)
														{
															if (_record_belongs_to_in_process_InvoiceTransfer)
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Field 'wconf.datemodified' value is empty but should have a value", "id", "Id", _firstError);
															else
																HealthCheckerFeedback.LogTableError("wconf", _reader, "Field 'wconf.datemodified' value is empty but should have a value", "id", "Id", _firstError);
															// Cleared after either outcome, as in every other
															// branch that logs through _firstError.
															_firstError = false;
														}
													}
													// Ends the datemodified case.
													break;
												}
											// The state field is both checked here and used,
											// through the flag computed for the row, to decide
											// whether mandatory failures are errors or warnings.
											case "state":
												{
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMandatory))
													{
														// Null and zero both count as empty, so a state of 0
														// is reported. The value is read through
														// GetInt16Safe, unlike the id check, which uses a
														// decimal.
														if (_reader.IsDBNull(_field.Key) || _reader.GetInt16Safe(_field.Key) == 0)
														{
															// The downgrade is decided by the state field's own
															// text value computed before the switch.
															if (_record_belongs_to_in_process_InvoiceTransfer)
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Field 'wconf.state' value is empty but should have a value", "id", "Id", _firstError);
															else
																HealthCheckerFeedback.LogTableError("wconf", _reader, "Field 'wconf.state' value is empty but should have a value", "id", "Id", _firstError);
															// Cleared after either outcome.
															_firstError = false;
														}
													}
													// Ends the state case.
													break;
												}
											// Range -99 to 999, reported as errors. Zero is exempt
											// from both bounds, so a stored 0 always passes.
											// Example: -100 logs a minimum error, 1000 logs a
											// maximum error, and 999 passes.
											case "wco_easpts":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														// A null value skips the minimum check without any
														// message. The field's nullability was only tested
														// earlier, in the readability loop.
														if (!_reader.IsDBNull(_field.Key))
														{
															// _value is used only for the zero exemption and the
															// message text. The comparison itself is done by
															// FieldValueIsLess against the reader's own field at
															// the same ordinal.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// The minimum is built from an int; -99 means -100
															// and below are reported.
															decimal _min = new decimal(-99);
															// Both conditions must hold: the value is non-zero,
															// and the reader's field is below -99. Example: -99
															// passes, -99.5 is reported.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																// This is an error, not a warning, because the
																// message says the value lies outside what the
																// database field should store.
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_easpts' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", _value), "id", "Id", _firstError);
																// Cleared so that later issues in the scan are not
																// marked as first.
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// Example: a stored 999.5 is greater than 999 and
															// logs an error, while 999 passes.
															decimal _max = new decimal(999);
															// The maximum check runs independently of the
															// minimum check. Both read the value again, so a row
															// can log at most one of the two messages, since no
															// value is both below -99 and above 999.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																// The maximum error embeds the value through
																// string.Format, which uses the current culture's
																// decimal formatting.
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_easpts' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_easpts case.
													break;
												}
											// Range -9 to 99, reported as errors, with zero
											// exempt. Example: -10 logs a minimum error, 100 logs
											// a maximum error, and -9 or 99 pass.
											case "wco_epsst":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														// Null skips the check without any message.
														if (!_reader.IsDBNull(_field.Key))
														{
															// Read again for this check; used only for the zero
															// test and the message.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// -9 is the lowest accepted value, so -9.01 and
															// below are reported.
															decimal _min = new decimal(-9);
															// Zero is exempt even though it lies inside the
															// range anyway; the same shared shape is used for
															// every range check.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																// Logged as an error with the offending value and
																// the -9 bound in the text.
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_epsst' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", _value), "id", "Id", _firstError);
																// Cleared after the minimum error.
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															// The value is read again independently of the
															// minimum branch.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// 99 is the highest accepted value, so 99.5 and
															// above are reported.
															decimal _max = new decimal(99);
															// Non-zero and greater than 99 triggers the error.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																// Logged as an error naming the 99 bound.
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_epsst' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", _value), "id", "Id", _firstError);
																// Cleared after the maximum error.
																_firstError = false;
															}
														}
													}
													// Ends the wco_epsst case.
													break;
												}
											// The wco_rec01 to wco_rec16 cases share one rule.
											// Values below -99999999999 or above 999999999999 are
											// logged as warnings, not errors, with "expected" in
											// the message. Zero and null are exempt.
											case "wco_rec01":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														// Null skips the check without any message.
														if (!_reader.IsDBNull(_field.Key))
														{
															// Used for the zero exemption and for the message;
															// the bound comparison reads the field directly.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// The long literal selects the decimal(long)
															// constructor, so the bound is exact: -99999999999
															// (eleven nines).
															decimal _min = new decimal(-99999999999);
															// Example: -100000000000 is below the bound and
															// produces a warning, while -99999999999 passes.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																// A warning rather than an error, so a row outside
																// this range still counts only as suspect in the
																// feedback.
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec01' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																// Cleared after the warning.
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															// The value is read again for the maximum check.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// The maximum has twelve nines, one more than the
															// minimum, so the accepted range is not symmetric.
															decimal _max = new decimal(999999999999);
															// Example: 1000000000000 exceeds 999999999999 and
															// logs a warning; 999999999999 passes.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																// Logged as a warning using the "expected maximum"
																// wording.
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec01' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																// Cleared after the warning.
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec01 case.
													break;
												}
											// Same bounds and warning level as wco_rec01.
											case "wco_rec02":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Non-zero values below -99999999999 are reported;
															// zero is exempt.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec02' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Non-zero values above 999999999999 are reported.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec02' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec02 case.
													break;
												}
											// Same bounds and warning level as wco_rec01.
											case "wco_rec03":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Example: -123456789012 is below the minimum and
															// gives a warning.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec03' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Example: 1234567890123 exceeds the maximum and
															// gives a warning.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec03' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec03 case.
													break;
												}
											// Same rule as wco_rec01, applied to wco_rec04.
											case "wco_rec04":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum comparison against the eleven-nine bound;
															// only non-zero values are compared.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec04' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum comparison against the twelve-nine bound.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec04' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec04 case.
													break;
												}
											// Same rule as wco_rec01, applied to wco_rec05.
											case "wco_rec05":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Non-zero values below the bound log a warning.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec05' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Non-zero values above the bound log a warning.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec05' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec05 case.
													break;
												}
											// Same rule as wco_rec01, applied to wco_rec06.
											case "wco_rec06":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum test; null has already been excluded by
															// the enclosing IsDBNull check.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec06' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum test; zero is exempt even though it lies
															// inside the range.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec06' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec06 case.
													break;
												}
											// Same rule as wco_rec01, applied to wco_rec07.
											case "wco_rec07":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Non-zero and below -99999999999 produces a
															// warning.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec07' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Non-zero and above 999999999999 produces a
															// warning.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec07' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec07 case.
													break;
												}
											// Same rule as wco_rec01, applied to wco_rec08.
											case "wco_rec08":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec08' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec08' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec08 case.
													break;
												}
											// Same rule as wco_rec01, applied to wco_rec09.
											case "wco_rec09":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec09' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec09' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec09 case.
													break;
												}
											// Same rule as wco_rec01, applied to wco_rec10.
											case "wco_rec10":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec10' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec10' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec10 case.
													break;
												}
											// Same rule as wco_rec01, applied to wco_rec11, the
											// last of the first group of rec fields; wco_rec12 to
											// wco_rec16 follow further down.
											case "wco_rec11":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec11' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec11' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec11 case.
													break;
												}
											// Three independent checks run in order: a code check
											// accepting only 0 and 1 (warning), then a range of 0
											// to 9 (errors). One value can trigger several.
											// Example: 5 warns about an unrecognised code but is
											// in range; 10 gives both the code warning and a
											// maximum error; -1 gives the code warning and a
											// minimum error.
											case "wco_q01":
												{
													// Check for invalid values
													if (DoCheckRule(HealthCheckerRuleTypes.FieldValidKeyValue))
													{
														// Null skips the code check without any message.
														if (!_reader.IsDBNull(_field.Key))
														{
															// The code check compares _value itself, unlike the
															// range checks, which compare the reader's field.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// Only 0 and 1 are accepted; any other value,
															// including fractions such as 0.5, is reported.
															if (_value != decimal.Zero && _value != decimal.One)
															{
																// ToKeyDisplayText formats the rejected value for
																// the message, and the accepted list is spelled out
																// as '0, 1'.
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Unrecognized code '" + _value.ToKeyDisplayText() + "' in field 'wconf." + _field.Value + "'. Recognized codes are '0, 1'", "id", "Id", _firstError);
																// Cleared after the code warning.
																_firstError = false;
															}
														}
													}
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														// Null skips the minimum check.
														if (!_reader.IsDBNull(_field.Key))
														{
															// Read again for this check; used only for the zero
															// test and the message.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// The minimum is declared and set in two steps, but
															// the result is the same as a direct initialisation.
															decimal _min;
															// default(decimal) is 0, so any non-zero negative
															// value is below the minimum. Example: -1 is
															// reported, while 0 is exempt.
															_min = default(decimal);
															// Because 0 itself is exempt and the bound is 0,
															// this fires exactly for negative values.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																// Logged as an error citing the '0' bound.
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q01' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																// Cleared after the minimum error.
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														// Null skips the maximum check.
														if (!_reader.IsDBNull(_field.Key))
														{
															// Read again for this check.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// 9 is the highest accepted value; 9.5 and above are
															// reported.
															decimal _max = new decimal(9);
															// Non-zero and greater than 9 triggers the error.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																// Logged as an error citing the '9' bound.
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q01' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																// Cleared after the maximum error.
																_firstError = false;
															}
														}
													}
													// Ends the wco_q01 case.
													break;
												}
											// wco_q02 to wco_q06 have no code check, only the 0 to
											// 9 range reported as errors, with zero exempt.
											// Example: -2 logs a minimum error and 12 a maximum
											// error.
											case "wco_q02":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min;
															// default(decimal) gives a minimum of 0, so only
															// negative values fail.
															_min = default(decimal);
															// Non-zero and below 0, which means any negative
															// value.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q02' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// Values above 9 are reported.
															decimal _max = new decimal(9);
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q02' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_q02 case.
													break;
												}
											// Same 0 to 9 error range as wco_q02.
											case "wco_q03":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min;
															// A minimum of 0 via default(decimal).
															_min = default(decimal);
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q03' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// A maximum of 9.
															decimal _max = new decimal(9);
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q03' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_q03 case.
													break;
												}
											// Same 0 to 9 error range as wco_q02.
											case "wco_q04":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min;
															// A minimum of 0 via default(decimal).
															_min = default(decimal);
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q04' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// A maximum of 9.
															decimal _max = new decimal(9);
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q04' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_q04 case.
													break;
												}
											// Same 0 to 9 error range as wco_q02.
											case "wco_q05":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min;
															// A minimum of 0 via default(decimal).
															_min = default(decimal);
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q05' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// A maximum of 9.
															decimal _max = new decimal(9);
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q05' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_q05 case.
													break;
												}
											// Same 0 to 9 error range as wco_q02, applied to
											// wco_q06.
											case "wco_q06":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min;
															// A minimum of 0 via default(decimal).
															_min = default(decimal);
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q06' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// A maximum of 9.
															decimal _max = new decimal(9);
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_q06' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_q06 case.
													break;
												}
											// Range -999999999 to 9999999999, reported as errors,
											// with zero exempt. Example: -1000000000 logs a
											// minimum error and 10000000000 a maximum error.
											case "wco_nxtrst":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// Nine nines, built from an int.
															decimal _min = new decimal(-999999999);
															// Non-zero values below -999999999 are reported.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_nxtrst' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// Ten nines does not fit an int, so this literal is
															// a long and uses the decimal(long) constructor.
															decimal _max = new decimal(9999999999);
															// Non-zero values above 9999999999 are reported.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_nxtrst' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_nxtrst case.
													break;
												}
											// Range -9 to 99, reported as errors, with zero
											// exempt; the same bounds as wco_epsst.
											case "wco_utrtyp":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-9);
															// Example: -10 fails the minimum.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_utrtyp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(99);
															// Example: 100 fails the maximum.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_utrtyp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_utrtyp case.
													break;
												}
											// Range -999999999 to 9999999999, reported as errors,
											// with zero exempt; the same bounds as wco_nxtrst.
											case "wco_utr":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-999999999);
															// Non-zero values below -999999999 are reported.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_utr' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(9999999999);
															// Non-zero values above 9999999999 are reported.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_utr' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_utr case.
													break;
												}
											// Range -9 to 99, reported as errors, with zero
											// exempt.
											case "wco_pepsst":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-9);
															// Minimum error test at -9.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_pepsst' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(99);
															// Maximum error test at 99.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_pepsst' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_pepsst case.
													break;
												}
											// A code check accepting 0, 1 and 2 (warning), then a
											// range of 0 to 9 (errors). Example: 3 only warns
											// about the code; 12 warns and also fails the maximum;
											// -1 warns and fails the minimum.
											case "wco_empal":
												{
													// Check for invalid values
													if (DoCheckRule(HealthCheckerRuleTypes.FieldValidKeyValue))
													{
														// Null skips the code check.
														if (!_reader.IsDBNull(_field.Key))
														{
															// The code check compares this value directly
															// against the accepted codes.
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// Any value other than 0, 1 or 2 is reported,
															// including fractions.
															if (_value != decimal.Zero && _value != decimal.One && _value != new decimal(2))
															{
																// The accepted list is spelled out as '0, 1, 2'.
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Unrecognized code '" + _value.ToKeyDisplayText() + "' in field 'wconf." + _field.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", _firstError);
																// Cleared after the code warning.
																_firstError = false;
															}
														}
													}
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min;
															// default(decimal) gives 0, so negative values fail.
															_min = default(decimal);
															// Non-zero and negative triggers the minimum error.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_empal' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															// 9 is the highest accepted value.
															decimal _max = new decimal(9);
															// Non-zero and above 9 triggers the maximum error.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_empal' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_empal case.
													break;
												}
											// Listed with the numeric fields but read as a string
											// and tested only against a pattern, with a warning on
											// mismatch.
											case "wco_acno":
												{
													// Check the regular expression
													if (DoCheckRule(HealthCheckerRuleTypes.FieldPattern))
													{
														// Null skips the pattern test.
														if (!_reader.IsDBNull(_field.Key))
														{
															// GetStringSafe reads the field at its ordinal as
															// text.
															string _value = _reader.GetStringSafe(_field.Key);
															// An empty string is skipped. The pattern is not
															// anchored, so it passes whenever eight consecutive
															// digits appear anywhere. Example: "12345678" and
															// "AB12345678" both pass, while "1234567" is warned
															// about.
															if (!string.IsNullOrEmpty(_value) && !System.Text.RegularExpressions.Regex.IsMatch(_value, @"[0-9]{8}"))
															{
																// The warning includes the raw value but not the
																// pattern.
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Field 'wconf.wco_acno' value '" + _value + "' does not match the expected pattern for this field", "id", "Id", _firstError);
																// Cleared after the warning.
																_firstError = false;
															}
														}
													}
													// Ends the wco_acno case.
													break;
												}
											// The same string-pattern treatment as wco_acno, but
											// with six digits.
											case "wco_acsor":
												{
													// Check the regular expression
													if (DoCheckRule(HealthCheckerRuleTypes.FieldPattern))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															// Read as text at the field's ordinal.
															string _value = _reader.GetStringSafe(_field.Key);
															// The pattern is unanchored, so any run of six
															// digits anywhere passes. Example: "123456" and
															// "12345678" pass, while "12-34-56" is warned about.
															if (!string.IsNullOrEmpty(_value) && !System.Text.RegularExpressions.Regex.IsMatch(_value, @"[0-9]{6}"))
															{
																// The warning includes the raw value.
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, "Field 'wconf.wco_acsor' value '" + _value + "' does not match the expected pattern for this field", "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_acsor case.
													break;
												}
											// Range -9 to 99, reported as errors, with zero
											// exempt.
											case "wco_taxmth":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-9);
															// Minimum error test at -9.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_taxmth' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(99);
															// Maximum error test at 99.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_taxmth' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_taxmth case.
													break;
												}
											// Range -9 to 99, reported as errors, with zero
											// exempt.
											case "wco_epstxm":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-9);
															// Minimum error test at -9.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_epstxm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(99);
															// Maximum error test at 99.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_epstxm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_epstxm case.
													break;
												}
											// Bounds of -99999999999 to 999999999999, reported as
											// warnings, with zero exempt; the same rule as the rec
											// fields.
											case "wco_lvduey":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_lvduey' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_lvduey' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_lvduey case.
													break;
												}
											// Same warning-level bounds as wco_lvduey.
											case "wco_lvalwy":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_lvalwy' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_lvalwy' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_lvalwy case.
													break;
												}
											// wco_rec12 follows the same warning rule as
											// wco_rec01, with eleven nines below and twelve above.
											case "wco_rec12":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec12' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec12' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec12 case.
													break;
												}
											// Range 0 to 9, reported as errors, with zero exempt;
											// there is no code check here, unlike wco_q01 and
											// wco_empal.
											case "wco_pepsec":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min;
															// default(decimal) gives a minimum of 0.
															_min = default(decimal);
															// Only negative values fail.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_pepsec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(9);
															// Values above 9 fail.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_pepsec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_pepsec case.
													break;
												}
											// Range 0 to 9, reported as errors, with zero exempt;
											// the same rule as wco_pepsec.
											case "wco_cepsec":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min;
															// A minimum of 0.
															_min = default(decimal);
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_cepsec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(9);
															// A maximum of 9.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_cepsec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_cepsec case.
													break;
												}
											// Range -999999999 to 9999999999, reported as errors,
											// with zero exempt.
											case "wco_dp6hw":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-999999999);
															// Non-zero values below -999999999 fail.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_dp6hw' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(9999999999);
															// Non-zero values above 9999999999 fail.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_dp6hw' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_dp6hw case.
													break;
												}
											// The same error range as wco_dp6hw.
											case "wco_dp9hw":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-999999999);
															// Minimum error test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_dp9hw' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(9999999999);
															// Maximum error test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableError("wconf", _reader, string.Format("Field 'wconf.wco_dp9hw' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_dp9hw case.
													break;
												}
											// wco_rec13 follows the same warning rule as
											// wco_rec01.
											case "wco_rec13":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec13' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec13' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec13 case.
													break;
												}
											// wco_rec14 follows the same warning rule as
											// wco_rec01.
											case "wco_rec14":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec14' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec14' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec14 case.
													break;
												}
											// wco_rec15 follows the same warning rule as
											// wco_rec01.
											case "wco_rec15":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec15' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec15' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the wco_rec15 case.
													break;
												}
											// wco_rec16, the last case, follows the same warning
											// rule as wco_rec01.
											case "wco_rec16":
												{
													// Min check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldSignedSmall))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _min = new decimal(-99999999999);
															// Minimum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsLess<decimal>(_field.Key, _min))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec16' value '{0}' is less than the expected minimum value '-99999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Max check
													if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxNumeric2))
													{
														if (!_reader.IsDBNull(_field.Key))
														{
															decimal _value = _reader.GetDecimalSafe(_field.Key);
															decimal _max = new decimal(999999999999);
															// Maximum warning test.
															if (_value != decimal.Zero && _reader.FieldValueIsGreater<decimal>(_field.Key, _max))
															{
																HealthCheckerFeedback.LogTableWarning("wconf", _reader, string.Format("Field 'wconf.wco_rec16' value '{0}' is greater than the expected maximum value '999999999999' for this field", _value), "id", "Id", _firstError);
																_firstError = false;
															}
														}
													}
													// Ends the final case. Control returns to the next
													// field in the numeric list, and then to the next
													// row.
													break;
												}
										}
									}
								}
							}
							// Runs after the last row or after a cancellation, so the scan reader
							// is closed before the duplicate query opens another reader.
							_reader.Close();
							// Setting the variable to null leaves it free for the duplicate query,
							// whose result is null-checked separately.
							_reader = null;
						}
						// Logged whether or not a reader was obtained, matching the start time
						// logged before the query.
						HealthCheckerFeedback.LogEndTime("DHC.Table.wconf,Summary,Invalid values");
					}

					// The duplicate search runs only when its rule is enabled, even if the scan
					// above was skipped because all lists were empty.
					if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
					{
						// Start and end times for duplicates are logged even when the conditions
						// below skip the query.
						HealthCheckerFeedback.LogStartTime("DHC.Table.wconf,Summary,Duplicates");
						
						// Skipped when the user has cancelled, during pre-migration checks, or
						// when the table has no id field.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && _existingFields.Contains("id"))
						{
							// Announces the duplicate phase to the user before the grouped query
							// runs.
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// Returns one row per id value that occurs more than once. The count
							// column is not used in the message, so a group of three identical ids
							// produces a single error.
							_reader = Database.GetDataReader(@"SELECT id, count(*) FROM wconf GROUP BY id HAVING count(*) > 1", "wconf", "");

							// A null reader means no duplicate report; the end time is still
							// logged below.
							if (_reader != null)
							{
								// Counts duplicate groups here and is used only to choose the
								// first-error flag; it is reset every 100000 groups.
								int _commitCount = 0;
								// Cancellation is not checked inside this loop, so all duplicate
								// groups are reported once the query has started.
								while (_reader.Read())
								{
									// The flag _commitCount == 0 is true for the first group and
									// again after each reset, that is for groups 1, 100001, 200001
									// and so on. The id is read through GetExpression.
									HealthCheckerFeedback.LogTableError("wconf", _reader, "Duplicate values '" + _reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", _commitCount == 0);
									// The pre-increment resets the counter on the 100000th group,
									// so the next group is logged with a true flag.
									if (++_commitCount == 100000)
										_commitCount = 0;
								}
								// Closes the duplicate reader after the last group has been read.
								_reader.Close();
								// Cleared for the same reason as after the scan: the variable no
								// longer refers to an open reader.
								_reader = null;
							}
						}
						// Closes the duplicate timing entry opened above, whether or not the query
						// ran.
						HealthCheckerFeedback.LogEndTime("DHC.Table.wconf,Summary,Duplicates");
					}
				}
			// Closes the phase opened at the start of the method. It is reached whether or not the
			// table exists and after any cancellation.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
