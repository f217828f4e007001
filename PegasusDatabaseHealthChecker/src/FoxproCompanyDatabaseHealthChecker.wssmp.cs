using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  /// <summary>
  /// Performs health checker for the Opera 3 company cross database
  /// </summary> 
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {    

    /// <summary>
    /// Table checker for table wssmp
    /// </summary>  
    private void ValidateTable_wssmp()
    {
      // The phase is opened before the existence test, so a missing table still gets a start and
      // end in the log.
      HealthCheckerFeedback.LogPhaseStart("Table wssmp", "wssmp", "SSP/SMP Parameters");
      
      // If the table is missing, no checks run and nothing is reported for it apart from the phase
      // start and end.
      if (Database.DoesTableExist("wssmp"))
      {
        // Every check below is added only if its column name appears in this list. A table without
        // a column simply skips that column's checks.
        string[] dbfieldNames = Database.GetAllFieldNames("wssmp", "");

        // Fields that need checking for null values
        var nullCheckFields = new List<string>();
        // Every field here is tested against the same NullCheck rule. Each one is added only if
        // the column exists, so a table missing some columns is checked on the ones it has. Only
        // listed fields are read inside the try/catch in the row loop.
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("id"))
          nullCheckFields.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_number"))
          nullCheckFields.Add("wm_number");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_waitdys"))
          nullCheckFields.Add("wm_waitdys");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_piwdys"))
          nullCheckFields.Add("wm_piwdys");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_piwlink"))
          nullCheckFields.Add("wm_piwlink");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_maxspwk"))
          nullCheckFields.Add("wm_maxspwk");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_warnssp"))
          nullCheckFields.Add("wm_warnssp");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_maxpiw"))
          nullCheckFields.Add("wm_maxpiw");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_ssprecp"))
          nullCheckFields.Add("wm_ssprecp");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_qd1fr"))
          nullCheckFields.Add("wm_qd1fr");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_qd2fr"))
          nullCheckFields.Add("wm_qd2fr");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_qd3fr"))
          nullCheckFields.Add("wm_qd3fr");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_qd4fr"))
          nullCheckFields.Add("wm_qd4fr");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_qd5fr"))
          nullCheckFields.Add("wm_qd5fr");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_qd6fr"))
          nullCheckFields.Add("wm_qd6fr");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_qd7fr"))
          nullCheckFields.Add("wm_qd7fr");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_highper"))
          nullCheckFields.Add("wm_highper");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_lowamt"))
          nullCheckFields.Add("wm_lowamt");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_highwks"))
          nullCheckFields.Add("wm_highwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_lowwks"))
          nullCheckFields.Add("wm_lowwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_regrper"))
          nullCheckFields.Add("wm_regrper");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_regcper"))
          nullCheckFields.Add("wm_regcper");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_serrper"))
          nullCheckFields.Add("wm_serrper");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_sercper"))
          nullCheckFields.Add("wm_sercper");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_mppwks"))
          nullCheckFields.Add("wm_mppwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_mpstwks"))
          nullCheckFields.Add("wm_mpstwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_medwks"))
          nullCheckFields.Add("wm_medwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_qualwks"))
          nullCheckFields.Add("wm_qualwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_contwks"))
          nullCheckFields.Add("wm_contwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_pendwks"))
          nullCheckFields.Add("wm_pendwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_pillwks"))
          nullCheckFields.Add("wm_pillwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_ntfydys"))
          nullCheckFields.Add("wm_ntfydys");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_rpsmp"))
          nullCheckFields.Add("wm_rpsmp");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_rpssp"))
          nullCheckFields.Add("wm_rpssp");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_spphigh"))
          nullCheckFields.Add("wm_spphigh");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_spplow"))
          nullCheckFields.Add("wm_spplow");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_sppwks"))
          nullCheckFields.Add("wm_sppwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_sppldys"))
          nullCheckFields.Add("wm_sppldys");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_sppndys"))
          nullCheckFields.Add("wm_sppndys");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_saphigh"))
          nullCheckFields.Add("wm_saphigh");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_saplow"))
          nullCheckFields.Add("wm_saplow");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_sapwks"))
          nullCheckFields.Add("wm_sapwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_apstwks"))
          nullCheckFields.Add("wm_apstwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_asphigh"))
          nullCheckFields.Add("wm_asphigh");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_asplow"))
          nullCheckFields.Add("wm_asplow");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_aspwks"))
          nullCheckFields.Add("wm_aspwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_aspswks"))
          nullCheckFields.Add("wm_aspswks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_aspmwks"))
          nullCheckFields.Add("wm_aspmwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_aspndys"))
          nullCheckFields.Add("wm_aspndys");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_spbhigh"))
          nullCheckFields.Add("wm_spbhigh");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_spblow"))
          nullCheckFields.Add("wm_spblow");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_ppldyni"))
          nullCheckFields.Add("wm_ppldyni");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_ppndwks"))
          nullCheckFields.Add("wm_ppndwks");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_closswk"))
          nullCheckFields.Add("wm_closswk");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_snlphi"))
          nullCheckFields.Add("wm_snlphi");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_snlplo"))
          nullCheckFields.Add("wm_snlplo");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_spbpnih"))
          nullCheckFields.Add("wm_spbpnih");
        if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && dbfieldNames.Contains("wm_spbpnil"))
          nullCheckFields.Add("wm_spbpnil");

        // Fields that need checking for empty dates
        var dateEmptyCheckFields = new List<KeyValuePair<int, string>>();
        // The ordinal is the field's position in dbfieldNames plus one, because the reader adds
        // recno at ordinal 0. For example, if datecreated is at index 2 of dbfieldNames, it is
        // read at ordinal 3. This relies on GetAllFieldNames returning columns in the same order
        // that * expands to.
        if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateCheck) && dbfieldNames.Contains("datecreated"))
          dateEmptyCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        // datemodified follows the same ordinal rule as datecreated, one past its index in
        // dbfieldNames.
        if (DoCheckRule(HealthCheckerRuleTypes.EmptyDateCheck) && dbfieldNames.Contains("datemodified"))
          dateEmptyCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

        // Fields that need invalid value checking
        var invalidValueCheckFields = new List<KeyValuePair<int, string>>();
        // This list is built whatever rules are active. Each case in the switch tests its own rule
        // (EmptyValueCheck, MinValueCheck or MaxValueCheck) again for every row. That means
        // turning a rule off still costs one list entry per column, but it logs nothing.
        if (dbfieldNames.Contains("id"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("id") + 1, "id"));
        if (dbfieldNames.Contains("datecreated"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (dbfieldNames.Contains("datemodified"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (dbfieldNames.Contains("state"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("state") + 1, "state"));
        if (dbfieldNames.Contains("wm_number"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_number") + 1, "wm_number"));
        if (dbfieldNames.Contains("wm_waitdys"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_waitdys") + 1, "wm_waitdys"));
        if (dbfieldNames.Contains("wm_piwdys"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_piwdys") + 1, "wm_piwdys"));
        if (dbfieldNames.Contains("wm_piwlink"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_piwlink") + 1, "wm_piwlink"));
        if (dbfieldNames.Contains("wm_maxspwk"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_maxspwk") + 1, "wm_maxspwk"));
        if (dbfieldNames.Contains("wm_warnssp"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_warnssp") + 1, "wm_warnssp"));
        if (dbfieldNames.Contains("wm_maxpiw"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_maxpiw") + 1, "wm_maxpiw"));
        if (dbfieldNames.Contains("wm_ssprecp"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_ssprecp") + 1, "wm_ssprecp"));
        if (dbfieldNames.Contains("wm_qd1fr"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_qd1fr") + 1, "wm_qd1fr"));
        if (dbfieldNames.Contains("wm_qd2fr"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_qd2fr") + 1, "wm_qd2fr"));
        if (dbfieldNames.Contains("wm_qd3fr"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_qd3fr") + 1, "wm_qd3fr"));
        if (dbfieldNames.Contains("wm_qd4fr"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_qd4fr") + 1, "wm_qd4fr"));
        if (dbfieldNames.Contains("wm_qd5fr"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_qd5fr") + 1, "wm_qd5fr"));
        if (dbfieldNames.Contains("wm_qd6fr"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_qd6fr") + 1, "wm_qd6fr"));
        if (dbfieldNames.Contains("wm_qd7fr"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_qd7fr") + 1, "wm_qd7fr"));
        if (dbfieldNames.Contains("wm_highper"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_highper") + 1, "wm_highper"));
        if (dbfieldNames.Contains("wm_lowamt"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_lowamt") + 1, "wm_lowamt"));
        if (dbfieldNames.Contains("wm_highwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_highwks") + 1, "wm_highwks"));
        if (dbfieldNames.Contains("wm_lowwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_lowwks") + 1, "wm_lowwks"));
        if (dbfieldNames.Contains("wm_regrper"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_regrper") + 1, "wm_regrper"));
        if (dbfieldNames.Contains("wm_regcper"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_regcper") + 1, "wm_regcper"));
        if (dbfieldNames.Contains("wm_serrper"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_serrper") + 1, "wm_serrper"));
        if (dbfieldNames.Contains("wm_sercper"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_sercper") + 1, "wm_sercper"));
        if (dbfieldNames.Contains("wm_mppwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_mppwks") + 1, "wm_mppwks"));
        if (dbfieldNames.Contains("wm_mpstwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_mpstwks") + 1, "wm_mpstwks"));
        if (dbfieldNames.Contains("wm_medwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_medwks") + 1, "wm_medwks"));
        if (dbfieldNames.Contains("wm_qualwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_qualwks") + 1, "wm_qualwks"));
        if (dbfieldNames.Contains("wm_contwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_contwks") + 1, "wm_contwks"));
        if (dbfieldNames.Contains("wm_pendwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_pendwks") + 1, "wm_pendwks"));
        if (dbfieldNames.Contains("wm_pillwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_pillwks") + 1, "wm_pillwks"));
        if (dbfieldNames.Contains("wm_ntfydys"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_ntfydys") + 1, "wm_ntfydys"));
        if (dbfieldNames.Contains("wm_rpsmp"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_rpsmp") + 1, "wm_rpsmp"));
        if (dbfieldNames.Contains("wm_rpssp"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_rpssp") + 1, "wm_rpssp"));
        if (dbfieldNames.Contains("wm_spphigh"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_spphigh") + 1, "wm_spphigh"));
        if (dbfieldNames.Contains("wm_spplow"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_spplow") + 1, "wm_spplow"));
        if (dbfieldNames.Contains("wm_sppwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_sppwks") + 1, "wm_sppwks"));
        if (dbfieldNames.Contains("wm_sppldys"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_sppldys") + 1, "wm_sppldys"));
        if (dbfieldNames.Contains("wm_sppndys"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_sppndys") + 1, "wm_sppndys"));
        if (dbfieldNames.Contains("wm_saphigh"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_saphigh") + 1, "wm_saphigh"));
        if (dbfieldNames.Contains("wm_saplow"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_saplow") + 1, "wm_saplow"));
        if (dbfieldNames.Contains("wm_sapwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_sapwks") + 1, "wm_sapwks"));
        if (dbfieldNames.Contains("wm_apstwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_apstwks") + 1, "wm_apstwks"));
        if (dbfieldNames.Contains("wm_asphigh"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_asphigh") + 1, "wm_asphigh"));
        if (dbfieldNames.Contains("wm_asplow"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_asplow") + 1, "wm_asplow"));
        if (dbfieldNames.Contains("wm_aspwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_aspwks") + 1, "wm_aspwks"));
        if (dbfieldNames.Contains("wm_aspswks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_aspswks") + 1, "wm_aspswks"));
        if (dbfieldNames.Contains("wm_aspmwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_aspmwks") + 1, "wm_aspmwks"));
        if (dbfieldNames.Contains("wm_aspndys"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_aspndys") + 1, "wm_aspndys"));
        if (dbfieldNames.Contains("wm_spbhigh"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_spbhigh") + 1, "wm_spbhigh"));
        if (dbfieldNames.Contains("wm_spblow"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_spblow") + 1, "wm_spblow"));
        if (dbfieldNames.Contains("wm_ppldyni"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_ppldyni") + 1, "wm_ppldyni"));
        if (dbfieldNames.Contains("wm_ppndwks"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_ppndwks") + 1, "wm_ppndwks"));
        if (dbfieldNames.Contains("wm_closswk"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_closswk") + 1, "wm_closswk"));
        if (dbfieldNames.Contains("wm_snlphi"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_snlphi") + 1, "wm_snlphi"));
        if (dbfieldNames.Contains("wm_snlplo"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_snlplo") + 1, "wm_snlplo"));
        if (dbfieldNames.Contains("wm_spbpnih"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_spbpnih") + 1, "wm_spbpnih"));
        if (dbfieldNames.Contains("wm_spbpnil"))
          invalidValueCheckFields.Add(new KeyValuePair<int, string>(dbfieldNames.GetArrayIndex("wm_spbpnil") + 1, "wm_spbpnil"));

        // The reader is opened only when at least one list has work. When all three are empty,
        // there is no table scan and no start or end time for the invalid-values summary.
        if (nullCheckFields.Count > 0 || dateEmptyCheckFields.Count > 0 || invalidValueCheckFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          // This key must match the LogEndTime key exactly so the two timing entries pair up.
          HealthCheckerFeedback.LogStartTime($"DHC.Table.wssmp,Summary,Invalid values");

          // The query puts RecNo() in front of *, so recno takes reader ordinal 0 and every table
          // column moves up by one. This is the reason for the +1 on every ordinal stored in the
          // lists above. If the query is changed to drop recno or to name columns explicitly,
          // every stored ordinal will point at the wrong column.
          using (OleDbDataReader dr = Database.GetDataReader($"SELECT RecNo() as recno, * FROM wssmp",
              "wssmp"))
          {
            // GetDataReader can return null. In that case no rows are checked, but the start and
            // end times are still logged.
            if(dr != null)
            {
              // batchNumber only grows and is used only in the progress message, so the first
              // message reads batch 1.
              int batchNumber = 0;
              // This flag is passed as the last argument of each log call in the row loop and
              // cleared after the first entry. As a result, only the first entry logged for the
              // table in this scan carries true.
              bool firstTableLog = true;
              // Despite its name, this counts field reads in the null-check loop. It is reset to
              // zero at every 100,000 and never reaches the other loops.
              int recordCount = 0;
              string fieldValue = string.Empty;

              // Cancellation is tested before each row. A cancelled run stops between rows, leaves
              // the results of rows already scanned, and still logs the end time.
              while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
              {
                // This list is created fresh for every row, so a read failure in one row never
                // suppresses checks in the next.
                var nullValuesFields = new List<string>();

                // Perform checks for NULL values in selected fields
                foreach (string fieldName in nullCheckFields)
                {
                  try
                  {
                    // Calling ToString forces the provider to convert the stored value. That
                    // conversion is where an unreadable or oversized value throws, which makes
                    // this read the point where such values are found.
                    fieldValue = dr[fieldName].ToString();
                  }
                  catch (InvalidOperationException invalidOpException)
                  {
                    // The decimal overflow case is recognised only by the start of the provider's
                    // message text. Any other wording falls through to the generic message, which
                    // is still logged as an error.
                    if (invalidOpException.Message.StartsWith("The provider could not determine the Decimal value"))
                      HealthCheckerFeedback.LogTableError("wssmp", dr,
                        $"Cannot read value from 'wssmp.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                        "id", "Id", firstTableLog);
                    else
                      HealthCheckerFeedback.LogTableError("wssmp", dr,
                        $"Cannot read value from 'wssmp.{fieldName}'. Reason: {invalidOpException.Message}.",
                        "id", "Id", firstTableLog);
                    // Only an InvalidOperationException puts the field into nullValuesFields,
                    // which keeps it out of the range checks for this row. When the general catch
                    // below handles a failure, the field is still range-checked later in the same
                    // row.
                    nullValuesFields.Add(fieldName);
                    firstTableLog = false;
                  }
                  catch (Exception exception)
                  {
                    HealthCheckerFeedback.LogTableError("wssmp", dr,
                      $"Cannot read value from 'wssmp.{fieldName}'. Reason: {exception.Message}.",
                      "id", "Id", firstTableLog);
                    firstTableLog = false;
                  }

                  // recordCount goes up once per field read, not once per row, and it only moves
                  // inside the null-check loop. With all 58 null-check fields in play, a batch
                  // message appears roughly every 1,724 rows (100000 / 58). If the NullCheck rule
                  // is off, the list is empty and no batch message is ever logged.
                  if (++recordCount == 100000)
                  {
                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {++batchNumber}");
                    recordCount = 0;
                  }
                }

                // Perform checks for empty dates in selected fields
                foreach (KeyValuePair<int, string> pair in dateEmptyCheckFields)
                {
                  // IsDBNull is tested first so GetDateTime is never called on a null date. Only
                  // years before 1899 go on to be classified. A date in 1899 or later passes this
                  // check silently.
                  if (!dr.IsDBNull(pair.Key) && dr.GetDateTime(pair.Key).Year < 1899)
                  {
                      DateTime dt = dr.GetDateTime(pair.Key);
                      // Years before 1753 are errors, and 1753 to 1898 are warnings. For example,
                      // 1700 is an error, 1800 is a warning, and 1899 is not reported. These
                      // entries always pass true as the last argument and leave firstTableLog as
                      // it is.
                      if (dt.Year < 1753)
                        HealthCheckerFeedback.LogTableError("wssmp", dr, @"Invalid date '" + dt.ToString("dd/MM/yyyy") +
                          @"' in field '" + pair.Value + @"'. Cannot have a date prior to 01/01/1753.",
                          "id", "Unique ID", true);
                      else
                        HealthCheckerFeedback.LogTableWarning("wssmp", dr, @"Suspect date '" + dt.ToString("dd/MM/yyyy") +
                          @"' in field '" + pair.Value + @"'. Very old date encountered.",
                          "id", "Unique ID", true);
                    continue;
                  }
                }

                // Rows whose state reads as "2" are treated as deleted. For those rows, the
                // empty-value checks below log warnings instead of errors. The range checks do not
                // look at this flag. Testing Contains first means dr["state"] is never looked up
                // when the column is absent, and in that case no row counts as deleted.
                var recordIsMarkedAsDeleted = dbfieldNames.Contains("state")
                  && dr["state"].ToString() == "2";

                // Perform checks on invalid field values on the row
                foreach (KeyValuePair<int, string> fieldInfo in invalidValueCheckFields)
                {
                  // If a field could not be read in the null-check loop, it is skipped here.
                  // Reading it again through the range helpers would hit the same provider error.
                  if (nullValuesFields.Contains(fieldInfo.Value))
                    continue;

                  // The switch is keyed on the field name. A name added to invalidValueCheckFields
                  // without a matching case is ignored without any message.
                  switch (fieldInfo.Value)
                  {
                    // id is checked only for being empty here. Uniqueness is tested separately by
                    // the duplicates query after the scan.
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                      {
                        // && binds tighter than ||, so this reads as IsDBNull OR (zero AND not
                        // pre-migration). A null id is always reported. A zero id is reported only
                        // outside a pre-migration check. For example, id 0 during a pre-migration
                        // run logs nothing, and a null id during the same run still logs.
                        if (dr.IsDBNull(fieldInfo.Key) || dr.GetDecimalSafe(fieldInfo.Key) == 0m && !IsPreMigrationHealthCheck)
                        {
                          if (recordIsMarkedAsDeleted)
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr,
                              @"Field 'wssmp." + fieldInfo.Value + @"' value is empty but should have a value",
                              "id", "Id", firstTableLog);
                          else
                            HealthCheckerFeedback.LogTableError("wssmp", dr,
                              @"Field 'wssmp." + fieldInfo.Value + @"' value is empty but should have a value",
                              "id", "Id", firstTableLog);
                          firstTableLog = false;
                        }
                      }
                      break;

                    // A null date, or one equal to VariantBlankDate, counts as empty. Unlike id,
                    // this has no pre-migration exemption.
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                      {
                        // This is the EmptyValueCheck view of the date. The old-year test above is
                        // governed by a different rule, EmptyDateCheck. Each rule can be turned
                        // off without affecting the other.
                        if (dr.IsDBNull(fieldInfo.Key) || (dr.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                        {
                          if (recordIsMarkedAsDeleted)
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr,
                              @"Field 'wssmp." + fieldInfo.Value + @"' value is empty but should have a value",
                              "id", "Id", firstTableLog);
                          else
                            HealthCheckerFeedback.LogTableError("wssmp", dr,
                              @"Field 'wssmp." + fieldInfo.Value + @"' value is empty but should have a value",
                              "id", "Id", firstTableLog);
                          firstTableLog = false;
                        }
                      }
                      break;

                    // This follows the same rule as datecreated: null or VariantBlankDate is
                    // empty, and the row's deleted flag picks warning or error.
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                      {
                        if (dr.IsDBNull(fieldInfo.Key) || (dr.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                        {
                          if (recordIsMarkedAsDeleted)
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr,
                              @"Field 'wssmp." + fieldInfo.Value + @"' value is empty but should have a value",
                              "id", "Id", firstTableLog);
                          else
                            HealthCheckerFeedback.LogTableError("wssmp", dr,
                              @"Field 'wssmp." + fieldInfo.Value + @"' value is empty but should have a value",
                              "id", "Id", firstTableLog);
                          firstTableLog = false;
                        }
                      }
                      break;

                    // A null or zero state counts as empty. Such a row can never read as "2", so
                    // an empty state is always logged as an error, never as a warning.
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                      {
                        // GetInt16Safe reads state as a 16-bit integer here, while the deleted
                        // test above compares its text form with "2".
                        if (dr.IsDBNull(fieldInfo.Key) || dr.GetInt16Safe(fieldInfo.Key) == 0)
                        {
                          if (recordIsMarkedAsDeleted)
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr,
                              @"Field 'wssmp." + fieldInfo.Value + @"' value is empty but should have a value",
                              "id", "Id", firstTableLog);
                          else
                            HealthCheckerFeedback.LogTableError("wssmp", dr,
                              @"Field 'wssmp." + fieldInfo.Value + @"' value is empty but should have a value",
                              "id", "Id", firstTableLog);
                          firstTableLog = false;
                        }
                      }
                      break;

                    // Error outside -9 to 99. For example, 100 or -10 is reported, while -9, 0 and
                    // 99 pass.
                    case "wm_number":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          // val supplies the zero test and the message text. The comparison itself
                          // is made by FieldValueIsLess on the field.
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          // Zero is never reported by either bound, even if a bound were moved so
                          // that zero fell outside it. The value is read separately for the
                          // minimum and the maximum test.
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            // "allowed ... that should be stored" marks the narrow-bound fields
                            // that log errors. The wider-bound fields use "expected" and log
                            // warnings.
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_number' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          // The value is read again for the maximum test, so the minimum and
                          // maximum blocks can each be switched off without affecting the other.
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_number' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_waitdys":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_waitdys' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_waitdys' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_piwdys":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_piwdys' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_piwdys' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -99 to 999. For example, 1000 is reported and 999 passes.
                    case "wm_piwlink":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_piwlink' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_piwlink' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -99 to 999.
                    case "wm_maxspwk":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_maxspwk' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_maxspwk' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -99 to 999.
                    case "wm_warnssp":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_warnssp' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_warnssp' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_maxpiw":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_maxpiw' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_maxpiw' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning, not error, outside -9999 to 99999. For example, 100000 gives a
                    // warning and 99999 passes.
                    case "wm_ssprecp":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_ssprecp' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_ssprecp' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999. The same bounds apply to wm_qd2fr through
                    // wm_qd7fr.
                    case "wm_qd1fr":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd1fr' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd1fr' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_qd2fr":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd2fr' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd2fr' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_qd3fr":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd3fr' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd3fr' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_qd4fr":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd4fr' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd4fr' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_qd5fr":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd5fr' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd5fr' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_qd6fr":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd6fr' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd6fr' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_qd7fr":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd7fr' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_qd7fr' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_highper":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_highper' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_highper' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999. For example, 1000000 or -100000 gives a
                    // warning.
                    case "wm_lowamt":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_lowamt' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_lowamt' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_highwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_highwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_highwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_lowwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_lowwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_lowwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999.
                    case "wm_regrper":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_regrper' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_regrper' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999, one digit narrower than wm_regrper.
                    case "wm_regcper":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_regcper' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_regcper' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999.
                    case "wm_serrper":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_serrper' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_serrper' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999, one digit narrower than wm_serrper.
                    case "wm_sercper":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_sercper' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_sercper' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_mppwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_mppwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_mppwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_mpstwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_mpstwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_mpstwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_medwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_medwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_medwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_qualwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_qualwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_qualwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_contwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_contwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_contwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_pendwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_pendwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_pendwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_pillwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_pillwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_pillwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -99 to 999.
                    case "wm_ntfydys":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_ntfydys' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_ntfydys' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_rpsmp":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_rpsmp' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_rpsmp' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_rpssp":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_rpssp' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_rpssp' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_spphigh":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spphigh' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spphigh' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999, one digit wider than wm_spphigh.
                    case "wm_spplow":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spplow' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spplow' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_sppwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_sppwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_sppwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -99 to 999.
                    case "wm_sppldys":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_sppldys' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_sppldys' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -99 to 999.
                    case "wm_sppndys":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_sppndys' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_sppndys' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_saphigh":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_saphigh' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_saphigh' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999, one digit wider than wm_saphigh.
                    case "wm_saplow":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_saplow' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_saplow' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_sapwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_sapwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_sapwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_apstwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_apstwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_apstwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_asphigh":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_asphigh' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_asphigh' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999, one digit wider than wm_asphigh.
                    case "wm_asplow":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_asplow' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_asplow' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_aspwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_aspwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_aspwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_aspswks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_aspswks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_aspswks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_aspmwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_aspmwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_aspmwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -99 to 999.
                    case "wm_aspndys":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_aspndys' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_aspndys' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_spbhigh":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spbhigh' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spbhigh' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999, one digit wider than wm_spbhigh.
                    case "wm_spblow":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spblow' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spblow' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -99 to 999.
                    case "wm_ppldyni":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_ppldyni' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_ppldyni' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_ppndwks":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_ppndwks' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_ppndwks' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Error outside -9 to 99.
                    case "wm_closswk":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_closswk' value '{val}' is less than the allowed minimum value '{min}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableError("wssmp", dr, $"Field 'wssmp.wm_closswk' value '{val}' is greater than the allowed maximum value '{max}' that should be stored in the database field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999.
                    case "wm_snlphi":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_snlphi' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_snlphi' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999.
                    case "wm_snlplo":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_snlplo' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_snlplo' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -9999 to 99999.
                    case "wm_spbpnih":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -9999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spbpnih' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 99999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spbpnih' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                    // Warning outside -99999 to 999999, one digit wider than wm_spbpnih.
                    case "wm_spbpnil":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal min = -99999m;

                          // Reduced the strictness on zeros
                          if (val != 0 && dr.FieldValueIsLess(fieldInfo.Key, min))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spbpnil' value '{val}' is less than the expected minimum value '{min}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                      {
                        if (!dr.IsDBNull(fieldInfo.Key))
                        {
                          Decimal val = dr.GetDecimalSafe(fieldInfo.Key);
                          Decimal max = 999999m;
                          if (val != 0 && dr.FieldValueIsGreater(fieldInfo.Key, max))
                          {
                            HealthCheckerFeedback.LogTableWarning("wssmp", dr, $"Field 'wssmp.wm_spbpnil' value '{val}' is greater than the expected maximum value '{max}' for this field",
                              "id", "Id", firstTableLog);
                            firstTableLog = false;
                          }
                        }
                      }
                      break;
                  }
                }
              }
            dr.Close();
            }
          }
          // This is the closing half of the LogStartTime pair above. It runs even if the reader
          // came back null or the scan was cancelled.
          HealthCheckerFeedback.LogEndTime($"DHC.Table.wssmp,Summary,Invalid values");
        }

        // Duplicates are checked only on id, and only when the Duplicates rule is on. This step
        // runs whether or not the invalid-value scan ran.
        if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
        {
          HealthCheckerFeedback.LogStartTime($"DHC.Table.wssmp,Summary,Duplicates");

          // A pre-migration check skips the duplicate query entirely. So does a run that was
          // already cancelled. In both cases the start and end times are still logged, with
          // nothing between them.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
          {
            // Check "id"
            if (dbfieldNames.Contains("id"))
            {
              HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");
              // This returns one row per repeated id value, not one per record. For example, three
              // records sharing id 7 produce a single error.
              using (OleDbDataReader dr = Database.GetDataReader($@"SELECT id, count(*) FROM wssmp GROUP BY id HAVING count(*) > 1", "wssmp"))
              {
                if (dr != null)
                {
                  int recordCount = 0;
                  // Unlike the row scan, this loop does not test for cancellation. Once the query
                  // returns, every duplicate row is logged.
                  while (dr.Read())
                  {
                    // The last argument is true for the first duplicate row and for every row that
                    // follows a reset of the counter. For example, rows 1, 100001 and 200001 pass
                    // true.
                    HealthCheckerFeedback.LogTableError("wssmp", dr, @"Duplicate values '" + HealthCheckerExtensionMethods.GetExpression(dr, "id") + @"' found in 'id'. This should be unique.",
                      "id", "Id", recordCount == 0);
                    // The counter wraps at 100,000 and only feeds the flag above. Nothing else
                    // reads it.
                    if (++recordCount == 100000) recordCount = 0;
                  }
                  dr.Close();
                }
              }
            }
          }
          HealthCheckerFeedback.LogEndTime($"DHC.Table.wssmp,Summary,Duplicates");
        }
      }

      // This closes the phase opened at the top. It runs even when the table does not exist, so
      // every LogPhaseStart gets its LogPhaseEnd.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
