using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the frwmisc table in four stages, each limited to the columns that exist. First,
        /// values that cannot be read. Second, dates older than 1899. Third, empty values in id,
        /// datecreated, datemodified and state, plus numeric limits on the wp_ columns. Fourth, id
        /// values that occur more than once. The first three stages share one forward pass over the
        /// table, and duplicates use a separate grouped query.
        /// </summary>
        private void ValidateTable_frwmisc()
        {
            #region Setup

            // This is logged before the table-existence test. A database without frwmisc still
            // shows this phase, with nothing between this start and the LogPhaseEnd at the bottom.
            HealthCheckerFeedback.LogPhaseStart("Table frwmisc", "frwmisc", "Misc statutory sets");

            

            // When the table is missing, nothing is checked. Only the phase start and the phase
            // end at the bottom are logged.
            if (Database.DoesTableExist("frwmisc"))
            {

                // Holds every column name that GetAllFieldNames returns for the table. Each list
                // below adds a column only if it appears here. A column absent from this
                // database's schema is therefore left out instead of causing a failed read.
                var nullableFields = Database.GetAllFieldNames("frwmisc");

                #endregion

                // These columns are read one by one on every row just to find values that cannot
                // be read. The list is filled only when ContentMissingValueChecker is enabled, so
                // with that rule off, no read-failure findings are produced.
                var tableFields = new List<string>();

                #region Populate tableFields list


                // Each block repeats the same rule test, and only the column name changes from
                // block to block. The order of these blocks sets the order in which columns are
                // read within a row, and so the order of any read-failure findings.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("id"))
                {
                    // id is read here before the id case of the switch. If this read throws
                    // InvalidOperationException, id goes into invalidFieldNames and the empty-id
                    // check is skipped for that row.
                    tableFields.Add("id");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldlel"))
                {
                    // A failed read of wp_oldlel here removes it from both its minimum and maximum
                    // checks for the current row. The same link holds for every wp_ column added
                    // below, because each also has a case in the switch.
                    tableFields.Add("wp_oldlel");
                }

                // wp_newlel shares the -9 to 99 error range of wp_oldlel in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newlel"))
                {
                    tableFields.Add("wp_newlel");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_olduel"))
                {
                    tableFields.Add("wp_olduel");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newuel"))
                {
                    tableFields.Add("wp_newuel");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldweek"))
                {
                    tableFields.Add("wp_oldweek");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newweek"))
                {
                    tableFields.Add("wp_newweek");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldmth"))
                {
                    tableFields.Add("wp_oldmth");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newmth"))
                {
                    tableFields.Add("wp_newmth");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldtl"))
                {
                    tableFields.Add("wp_oldtl");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newtl"))
                {
                    tableFields.Add("wp_newtl");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldetl"))
                {
                    tableFields.Add("wp_oldetl");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newetl"))
                {
                    tableFields.Add("wp_newetl");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldst"))
                {
                    tableFields.Add("wp_oldst");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newst"))
                {
                    tableFields.Add("wp_newst");
                }

                // wp_bsrtpnt is the last of the first group of -9 to 99 columns. The columns after
                // it use wider ranges, and several of those log warnings instead of errors.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_bsrtpnt"))
                {
                    tableFields.Add("wp_bsrtpnt");
                }

                // wp_prevlel is the first column whose range findings are warnings, with limits
                // -999999999 and 9999999999.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_prevlel"))
                {
                    tableFields.Add("wp_prevlel");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_ossprte"))
                {
                    tableFields.Add("wp_ossprte");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oslthr"))
                {
                    tableFields.Add("wp_oslthr");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_slthr"))
                {
                    tableFields.Add("wp_slthr");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oslperc"))
                {
                    tableFields.Add("wp_oslperc");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_slperc"))
                {
                    tableFields.Add("wp_slperc");
                }

                // wp_oealimt and wp_ealimt use the widest limits in the switch, -99999999999 to
                // 999999999999.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oealimt"))
                {
                    tableFields.Add("wp_oealimt");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_ealimt"))
                {
                    tableFields.Add("wp_ealimt");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oslthr2"))
                {
                    tableFields.Add("wp_oslthr2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oslper2"))
                {
                    tableFields.Add("wp_oslper2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_slthr2"))
                {
                    tableFields.Add("wp_slthr2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_slper2"))
                {
                    tableFields.Add("wp_slper2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_bsrtpt2"))
                {
                    tableFields.Add("wp_bsrtpt2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_bsrtps"))
                {
                    tableFields.Add("wp_bsrtps");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_bsrts2"))
                {
                    tableFields.Add("wp_bsrts2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_klimit2"))
                {
                    tableFields.Add("wp_klimit2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_limits1"))
                {
                    tableFields.Add("wp_limits1");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_limits2"))
                {
                    tableFields.Add("wp_limits2");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_olvrate"))
                {
                    tableFields.Add("wp_olvrate");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_lvrate"))
                {
                    tableFields.Add("wp_lvrate");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_olvalw"))
                {
                    tableFields.Add("wp_olvalw");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_lvalw"))
                {
                    tableFields.Add("wp_lvalw");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_klimit"))
                {
                    tableFields.Add("wp_klimit");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oplthr"))
                {
                    tableFields.Add("wp_oplthr");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oplper"))
                {
                    tableFields.Add("wp_oplper");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_plthr"))
                {
                    tableFields.Add("wp_plthr");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_plper"))
                {
                    tableFields.Add("wp_plper");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oeaer"))
                {
                    tableFields.Add("wp_oeaer");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_eaaer"))
                {
                    tableFields.Add("wp_eaaer");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_otrmr1a"))
                {
                    tableFields.Add("wp_otrmr1a");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_otrmthr"))
                {
                    tableFields.Add("wp_otrmthr");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_otstthr"))
                {
                    tableFields.Add("wp_otstthr");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_trmr1a"))
                {
                    tableFields.Add("wp_trmr1a");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_trmthr"))
                {
                    tableFields.Add("wp_trmthr");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_tstthr"))
                {
                    tableFields.Add("wp_tstthr");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oslthr4"))
                {
                    tableFields.Add("wp_oslthr4");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oslper4"))
                {
                    tableFields.Add("wp_oslper4");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_slthr4"))
                {
                    tableFields.Add("wp_slthr4");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_slper4"))
                {
                    tableFields.Add("wp_slper4");
                }

                // wp_oldfust starts the second run of -9 to 99 error columns, which ends at
                // wp_newzdur.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldfust"))
                {
                    tableFields.Add("wp_oldfust");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newfust"))
                {
                    tableFields.Add("wp_newfust");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldvdur"))
                {
                    tableFields.Add("wp_oldvdur");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newvdur"))
                {
                    tableFields.Add("wp_newvdur");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldfdur"))
                {
                    tableFields.Add("wp_oldfdur");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newfdur"))
                {
                    tableFields.Add("wp_newfdur");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldzust"))
                {
                    tableFields.Add("wp_oldzust");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newzust"))
                {
                    tableFields.Add("wp_newzust");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oldzdur"))
                {
                    tableFields.Add("wp_oldzdur");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_newzdur"))
                {
                    tableFields.Add("wp_newzdur");
                }

                // The four columns ending in 5 have their own ranges: -999999 to 9999999 for the
                // per columns and -99999 to 999999 for the thr columns.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_slper5"))
                {
                    tableFields.Add("wp_slper5");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_slthr5"))
                {
                    tableFields.Add("wp_slthr5");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oslper5"))
                {
                    tableFields.Add("wp_oslper5");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ContentMissingValueChecker) && nullableFields.Contains("wp_oslthr5"))
                {
                    tableFields.Add("wp_oslthr5");
                }


                #endregion

                #region Populate dateFields list

                // Each pair holds the column's position in nullableFields and its name, and is
                // used by the very-old-date loop. It is filled only when
                // ContentInvalidValueChecker is enabled.
                var dateFields = new List<KeyValuePair<int, string>>();

                // item.Key is used directly as the reader's column ordinal in IsDBNull and
                // GetDateTime. It only works if the position of the name in nullableFields matches
                // the column order returned by SELECT * on the same table.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentInvalidValueChecker) && nullableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("datecreated"),"datecreated"));
                // datemodified is also in checkFields. One row can therefore be reported here as
                // very old and, when NULL or VariantBlankDate, separately as empty by the
                // datemodified case.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentInvalidValueChecker) && nullableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("datemodified"),"datemodified"));
                // wp_olddte and wp_newdte appear only in this list. They get the very-old-date
                // test and nothing else, with no empty-value check, no read-failure check and no
                // range check.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentInvalidValueChecker) && nullableFields.Contains("wp_olddte")) dateFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_olddte"),"wp_olddte"));
                // A NULL wp_newdte is skipped by the IsDBNull test in the date loop and is not
                // reported anywhere else.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentInvalidValueChecker) && nullableFields.Contains("wp_newdte")) dateFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newdte"),"wp_newdte"));


                #endregion

                #region Populate checkFields list - fields which have a default or constraint that has a defined value, but not nullable
                // Each pair holds the column's position and name. The switch below picks the check
                // by name, so any name added here needs a matching case, or it is silently
                // ignored.
                var checkFields = new List<KeyValuePair<int, string>>();


                // checkFields is filled whether or not any content rule is switched on. The rule
                // tests happen per check inside the switch below. Because of this, the content
                // scan at the next region runs whenever any listed column exists, even with every
                // content rule off.
                if (nullableFields.Contains("id")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("id"),"id"));
                // datecreated has an ordinal in both checkFields and dateFields. Both come from
                // GetArrayIndex on the same nullableFields, so the two lists point at the same
                // reader column.
                if (nullableFields.Contains("datecreated")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("datecreated"),"datecreated"));
                // datemodified has no range check in the switch, only the empty-value test.
                if (nullableFields.Contains("datemodified")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("datemodified"),"datemodified"));
                // state is in checkFields but not in tableFields, so it is never placed in
                // invalidFieldNames. The state case always reads it.
                if (nullableFields.Contains("state")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("state"),"state"));
                // From here on, each wp_ name has a case with a minimum and a maximum check. The
                // case also reads the column by the ordinal stored here.
                if (nullableFields.Contains("wp_oldlel")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldlel"),"wp_oldlel"));
                if (nullableFields.Contains("wp_newlel")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newlel"),"wp_newlel"));
                if (nullableFields.Contains("wp_olduel")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_olduel"),"wp_olduel"));
                if (nullableFields.Contains("wp_newuel")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newuel"),"wp_newuel"));
                if (nullableFields.Contains("wp_oldweek")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldweek"),"wp_oldweek"));
                if (nullableFields.Contains("wp_newweek")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newweek"),"wp_newweek"));
                if (nullableFields.Contains("wp_oldmth")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldmth"),"wp_oldmth"));
                if (nullableFields.Contains("wp_newmth")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newmth"),"wp_newmth"));
                if (nullableFields.Contains("wp_oldtl")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldtl"),"wp_oldtl"));
                if (nullableFields.Contains("wp_newtl")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newtl"),"wp_newtl"));
                if (nullableFields.Contains("wp_oldetl")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldetl"),"wp_oldetl"));
                if (nullableFields.Contains("wp_newetl")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newetl"),"wp_newetl"));
                if (nullableFields.Contains("wp_oldst")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldst"),"wp_oldst"));
                if (nullableFields.Contains("wp_newst")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newst"),"wp_newst"));
                if (nullableFields.Contains("wp_bsrtpnt")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_bsrtpnt"),"wp_bsrtpnt"));
                // wp_prevlel and wp_ossprte share a -999999999 to 9999999999 range, and values
                // outside it are logged as warnings.
                if (nullableFields.Contains("wp_prevlel")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_prevlel"),"wp_prevlel"));
                if (nullableFields.Contains("wp_ossprte")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_ossprte"),"wp_ossprte"));
                if (nullableFields.Contains("wp_oslthr")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oslthr"),"wp_oslthr"));
                if (nullableFields.Contains("wp_slthr")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_slthr"),"wp_slthr"));
                if (nullableFields.Contains("wp_oslperc")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oslperc"),"wp_oslperc"));
                if (nullableFields.Contains("wp_slperc")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_slperc"),"wp_slperc"));
                // wp_oealimt, wp_ealimt, wp_olvalw, wp_lvalw, wp_oeaer, wp_eaaer, wp_otrmthr,
                // wp_otstthr, wp_trmthr and wp_tstthr all use -99999999999 to 999999999999, with
                // warnings.
                if (nullableFields.Contains("wp_oealimt")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oealimt"),"wp_oealimt"));
                if (nullableFields.Contains("wp_ealimt")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_ealimt"),"wp_ealimt"));
                if (nullableFields.Contains("wp_oslthr2")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oslthr2"),"wp_oslthr2"));
                if (nullableFields.Contains("wp_oslper2")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oslper2"),"wp_oslper2"));
                if (nullableFields.Contains("wp_slthr2")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_slthr2"),"wp_slthr2"));
                if (nullableFields.Contains("wp_slper2")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_slper2"),"wp_slper2"));
                if (nullableFields.Contains("wp_bsrtpt2")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_bsrtpt2"),"wp_bsrtpt2"));
                if (nullableFields.Contains("wp_bsrtps")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_bsrtps"),"wp_bsrtps"));
                if (nullableFields.Contains("wp_bsrts2")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_bsrts2"),"wp_bsrts2"));
                if (nullableFields.Contains("wp_klimit2")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_klimit2"),"wp_klimit2"));
                if (nullableFields.Contains("wp_limits1")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_limits1"),"wp_limits1"));
                if (nullableFields.Contains("wp_limits2")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_limits2"),"wp_limits2"));
                if (nullableFields.Contains("wp_olvrate")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_olvrate"),"wp_olvrate"));
                if (nullableFields.Contains("wp_lvrate")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_lvrate"),"wp_lvrate"));
                if (nullableFields.Contains("wp_olvalw")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_olvalw"),"wp_olvalw"));
                if (nullableFields.Contains("wp_lvalw")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_lvalw"),"wp_lvalw"));
                if (nullableFields.Contains("wp_klimit")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_klimit"),"wp_klimit"));
                if (nullableFields.Contains("wp_oplthr")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oplthr"),"wp_oplthr"));
                if (nullableFields.Contains("wp_oplper")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oplper"),"wp_oplper"));
                if (nullableFields.Contains("wp_plthr")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_plthr"),"wp_plthr"));
                if (nullableFields.Contains("wp_plper")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_plper"),"wp_plper"));
                if (nullableFields.Contains("wp_oeaer")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oeaer"),"wp_oeaer"));
                if (nullableFields.Contains("wp_eaaer")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_eaaer"),"wp_eaaer"));
                if (nullableFields.Contains("wp_otrmr1a")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_otrmr1a"),"wp_otrmr1a"));
                if (nullableFields.Contains("wp_otrmthr")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_otrmthr"),"wp_otrmthr"));
                if (nullableFields.Contains("wp_otstthr")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_otstthr"),"wp_otstthr"));
                if (nullableFields.Contains("wp_trmr1a")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_trmr1a"),"wp_trmr1a"));
                if (nullableFields.Contains("wp_trmthr")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_trmthr"),"wp_trmthr"));
                if (nullableFields.Contains("wp_tstthr")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_tstthr"),"wp_tstthr"));
                if (nullableFields.Contains("wp_oslthr4")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oslthr4"),"wp_oslthr4"));
                if (nullableFields.Contains("wp_oslper4")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oslper4"),"wp_oslper4"));
                if (nullableFields.Contains("wp_slthr4")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_slthr4"),"wp_slthr4"));
                if (nullableFields.Contains("wp_slper4")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_slper4"),"wp_slper4"));
                if (nullableFields.Contains("wp_oldfust")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldfust"),"wp_oldfust"));
                if (nullableFields.Contains("wp_newfust")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newfust"),"wp_newfust"));
                if (nullableFields.Contains("wp_oldvdur")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldvdur"),"wp_oldvdur"));
                if (nullableFields.Contains("wp_newvdur")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newvdur"),"wp_newvdur"));
                if (nullableFields.Contains("wp_oldfdur")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldfdur"),"wp_oldfdur"));
                if (nullableFields.Contains("wp_newfdur")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newfdur"),"wp_newfdur"));
                if (nullableFields.Contains("wp_oldzust")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldzust"),"wp_oldzust"));
                if (nullableFields.Contains("wp_newzust")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newzust"),"wp_newzust"));
                if (nullableFields.Contains("wp_oldzdur")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oldzdur"),"wp_oldzdur"));
                if (nullableFields.Contains("wp_newzdur")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_newzdur"),"wp_newzdur"));
                // wp_slper5 and wp_oslper5 share a -999999 to 9999999 warning range. wp_slthr5 and
                // wp_oslthr5 share a -99999 to 999999 error range.
                if (nullableFields.Contains("wp_slper5")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_slper5"),"wp_slper5"));
                if (nullableFields.Contains("wp_slthr5")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_slthr5"),"wp_slthr5"));
                if (nullableFields.Contains("wp_oslper5")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oslper5"),"wp_oslper5"));
                if (nullableFields.Contains("wp_oslthr5")) checkFields.Add(new KeyValuePair<int, string>(nullableFields.GetArrayIndex("wp_oslthr5"),"wp_oslthr5"));

                #endregion

                #region Check database content

                // With all three lists empty, no read takes place and no start or end time is
                // logged for this phase.
                if (tableFields.Count > 0 ||
                    dateFields.Count > 0 ||
                    checkFields.Count > 0)
                {
                    // This message is logged before the start time, and only when at least one of
                    // the three lists has an entry.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Log start time
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "frwmisc" + ",Summary,Invalid values");

                    // Reads every row and every column in one pass. When no reader comes back,
                    // nothing is checked, but the end time below is still logged. That pairs it
                    // with the start time above.
                    using (var reader = Database.GetDataReader(string.Format("SELECT * FROM [{0}]", "frwmisc"), "frwmisc"))
                    {
                        // A using block accepts a null reference without throwing on dispose. A
                        // null reader therefore only skips the row loop and the Close call, and
                        // LogEndTime below still runs.
                        if (reader != null)
                        {
                            // i is declared outside the row loop. It counts field reads across all
                            // rows, not per row, and resets only when it reaches 100000.
                            var i = 0;
                            // numberProcessed starts true and is set to false after the first
                            // finding of any kind. Nothing in this method sets it back to true, so
                            // only the first logged finding of the whole scan receives true. Every
                            // later call, on any row, receives false.
                            var numberProcessed = true;
                            // batchCount is pre-incremented when a batch message is logged, so the
                            // first message reads "batch 1", the next "batch 2", and so on.
                            var batchCount = 0;
                            // Its value is replaced on every read in the loop below.
                            var currentField = string.Empty;

                            // Cancellation is checked before each row, so a cancelled run stops
                            // mid-table. Findings already logged for earlier rows are kept.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                            {
                                // A new list is made for every row. A column that failed to read
                                // on one row is read and checked normally on the next.
                                var invalidFieldNames = new List<string>();

                                // With ContentMissingValueChecker off, tableFields is empty and
                                // this body never runs. In that case i and batchCount stay at 0
                                // and no batch message is ever logged, however many rows there
                                // are.
                                foreach (var item in tableFields)
                                {
                                    try
                                    {
                                        // Converting the column to text forces the provider to
                                        // produce the value. That is where a value the column type
                                        // cannot represent throws, so the read itself is the
                                        // check.
                                        currentField = reader[item].ToString();
                                    }
                                    catch (InvalidOperationException e)
                                    {
                                        // The check matches on the start of the provider's message
                                        // text. The more specific "too large" wording only appears
                                        // while the provider phrases the decimal overflow this
                                        // way; any other InvalidOperationException is reported
                                        // with its raw message.
                                        if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                "Cannot read value from 'frwmisc." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                "id",
                                                "Id", numberProcessed);
                                        else
                                            HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                "Cannot read value from 'frwmisc." + item + "'. Reason: " + e.Message + ".",
                                                "id",
                                                "Id", numberProcessed);
                                        // Recording the column here is what lets the range checks
                                        // below skip it for this row.
                                        invalidFieldNames.Add(item);
                                        // numberProcessed is cleared only after the log call. The
                                        // finding that triggered the change still receives the
                                        // value it had, so the very first finding of the scan is
                                        // logged with true.
                                        numberProcessed = false;
                                        // The continue still runs the finally block, so this
                                        // failed read counts toward i like a successful one.
                                        continue;
                                    }
                                    catch (Exception e)
                                    {
                                        // Any other exception is logged with its message, and the
                                        // loop moves on to the next listed column of the same row.
                                        HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                            "Cannot read value from 'frwmisc." + item + "'. Reason: " + e.Message + ".",
                                            "id",
                                            "Id", numberProcessed);
                                        // Only the InvalidOperationException path adds the column
                                        // to invalidFieldNames. A column that fails here with any
                                        // other exception stays out of that list, so the switch
                                        // below reads it again on this row.
                                        numberProcessed = false;
                                        continue;
                                    }
                                    finally
                                    {
                                        // The finally block runs even when a catch ends with
                                        // continue, so failed reads are counted as well. i counts
                                        // individual field reads, not rows. With 60 listed
                                        // columns, a batch message therefore appears about every
                                        // 1667 rows (100000 / 60).
                                        if (++i == 100000)
                                        {
                                            // This message is logged from the finally block, after
                                            // a single field read. It can therefore appear between
                                            // two findings of the same row.
                                            HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchCount));
                                            // Resetting i here keeps it below 100000. The next
                                            // batch message comes after another 100000 field
                                            // reads.
                                            i = 0;
                                        }
                                    }

                                }


                                // Check if date field would be considered invalid by the database
                                foreach (var item in dateFields)
                                {
                                    // Only dates before 1899 are looked at, and the year 1899
                                    // itself is not flagged. Years 1753 to 1898 are logged as
                                    // warnings, and anything earlier as an error. For example,
                                    // 15/06/1850 gives a warning and 15/06/1700 gives an error.
                                    // NULL dates are skipped here, and emptiness is handled in the
                                    // checkFields switch.
                                    if (!reader.IsDBNull(item.Key) &&
                                        reader.GetDateTime(item.Key).Year < 1899)
                                    {
                                        // The date is read a second time here. The 1753 test and
                                        // the printed text both use this copy. Both findings pass
                                        // true rather than numberProcessed and leave
                                        // numberProcessed unchanged, so a date finding does not
                                        // stop a later finding of another kind from receiving
                                        // true.
                                        var dateEncountered = reader.GetDateTime(item.Key);
                                        // A year from 1753 to 1898 takes the warning branch. For
                                        // example, 01/01/1753 is a warning and 31/12/1752 is an
                                        // error.
                                        if (dateEncountered.Year < 1753) // SQL Server's minimum datetime
                                            HealthCheckerFeedback.LogTableError("frwmisc", reader, "Invalid date '" + dateEncountered.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("frwmisc", reader, "Suspect date '" + dateEncountered.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }


                                // Special case for this table. When sets have not been completed, they can have blank values
                                // depending on the set being created.
                                var isNotCompleted = nullableFields.Contains("state") && reader["state"].ToString() == "2";


                                // Check value is within expected range
                                foreach (var item in checkFields)
                                {
                                    // Columns that threw InvalidOperationException in the read
                                    // loop above are in invalidFieldNames and are skipped here for
                                    // this row. Reading them again through IsDBNull or
                                    // GetDecimalSafe would hit the same unreadable value.
                                    if (!invalidFieldNames.Contains(item.Value))
                                    {
                                        // The match is an ordinal, case-sensitive string
                                        // comparison, so names in checkFields must equal these
                                        // labels exactly. isNotCompleted affects only the id,
                                        // datecreated, datemodified and state cases, and the range
                                        // cases ignore it.
                                        switch (item.Value)
                                        {
                                            // An empty id is only checked when
                                            // ContentEmptyValueChecker is enabled, and it has no
                                            // range check.
                                            case "id":
                                                {
                                                    // With this rule off, an id of NULL or 0 is never
                                                    // reported. A pre-migration run still reports a NULL
                                                    // id, because only the zero test depends on
                                                    // IsPreMigrationHealthCheck.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentEmptyValueChecker))
                                                    {
                                                        // NULL always counts as an empty id. Zero counts as
                                                        // empty only outside a pre-migration check, so a
                                                        // pre-migration run accepts id 0.
                                                        if (reader.IsDBNull(item.Key) ||
                                                            (reader.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                        {
                                                            // The same finding becomes a warning when the row
                                                            // has state "2", and an error otherwise.
                                                            if (isNotCompleted)
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader, "Field 'frwmisc." + item.Value + "' value is empty but should have a value",
                                                                    "id", "Id", numberProcessed);
                                                            else
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader, "Field 'frwmisc." + item.Value + "' value is empty but should have a value",
                                                                "id", "Id", numberProcessed);
                                                            // Any empty-value finding clears numberProcessed,
                                                            // just as a range finding does.
                                                            numberProcessed = false;
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Both date columns are also checked for very old
                                            // values in the date loop above, but only when that
                                            // rule is enabled.
                                            case "datecreated":
                                                {
                                                    // Only the empty test exists here. The very-old-date
                                                    // test for datecreated runs in the date loop under
                                                    // ContentInvalidValueChecker.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentEmptyValueChecker))
                                                    {
                                                        // An empty date is NULL or equal to
                                                        // VariantBlankDate. Any other date passes this
                                                        // check, even one flagged as very old by the date
                                                        // loop above.
                                                        if (reader.IsDBNull(item.Key) ||
                                                        reader.GetDateTime(item.Key) == VariantBlankDate)
                                                        {
                                                            // isNotCompleted was worked out once for this row
                                                            // before the switch. The id, datecreated,
                                                            // datemodified and state cases all share it.
                                                            if (isNotCompleted)
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader, "Field 'frwmisc." + item.Value + "' value is empty but should have a value",
                                                                    "id", "Id", numberProcessed);
                                                            else
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader, "Field 'frwmisc." + item.Value + "' value is empty but should have a value",
                                                                "id", "Id", numberProcessed);
                                                            numberProcessed = false;
                                                        }
                                                    }
                                                    break;
                                                }
                                            // datemodified uses the same test as datecreated: NULL
                                            // or equal to VariantBlankDate.
                                            case "datemodified":
                                                {
                                                    // ContentEmptyValueChecker gates all four of these
                                                    // non-range cases. With it off, the id, datecreated,
                                                    // datemodified and state cases do nothing.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentEmptyValueChecker))
                                                    {
                                                        if (reader.IsDBNull(item.Key) ||
                                                        reader.GetDateTime(item.Key) == VariantBlankDate)
                                                        {
                                                            if (isNotCompleted)
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader, "Field 'frwmisc." + item.Value + "' value is empty but should have a value",
                                                                    "id", "Id", numberProcessed);
                                                            else
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader, "Field 'frwmisc." + item.Value + "' value is empty but should have a value",
                                                                "id", "Id", numberProcessed);
                                                            numberProcessed = false;
                                                        }
                                                    }
                                                    break;
                                                }
                                            // state is also read by name before this switch, to
                                            // work out isNotCompleted. That read happens whenever
                                            // the column exists, even with every content rule off,
                                            // and outside the try blocks of the read loop.
                                            case "state":
                                                {
                                                    // state is read as a 16-bit value through
                                                    // GetInt16Safe, while id uses GetInt32Safe.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentEmptyValueChecker))
                                                    {
                                                        // A state of 0 is treated as empty, just like NULL.
                                                        if (reader.IsDBNull(item.Key) ||
                                                        reader.GetInt16Safe(item.Key) == 0)
                                                        {
                                                            // A state of 0 or NULL never equals "2", so
                                                            // isNotCompleted is false on such a row. An empty
                                                            // state is therefore always logged as an error,
                                                            // never as a warning.
                                                            if (isNotCompleted)
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader, "Field 'frwmisc." + item.Value + "' value is empty but should have a value",
                                                                    "id", "Id", numberProcessed);
                                                            else
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader, "Field 'frwmisc." + item.Value + "' value is empty but should have a value",
                                                                "id", "Id", numberProcessed);
                                                            numberProcessed = false;
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and a value outside it is
                                            // logged as an error. For example, 100 or -10 is
                                            // reported, while 0 is never reported.
                                            case "wp_oldlel":
                                                {
                                                    // The minimum and maximum checks are controlled by
                                                    // separate rules, so either one can run on its own.
                                                    // NULL is never range-checked, and each enabled
                                                    // check reads the value again.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        // A NULL value skips both this check and the maximum
                                                        // check below, and no empty-value finding exists for
                                                        // wp_ columns. A NULL wp_oldlel is therefore never
                                                        // reported by this switch.
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            // The zero test and the logged value come from
                                                            // fieldValue. The comparison against the limit is
                                                            // done separately by FieldValueIsLess on the same
                                                            // column.
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Member access binds tighter than unary minus, so
                                                            // this is -(9.ToDecimal()), with the negation
                                                            // applied after the call. The same holds for every
                                                            // negative limit below.
                                                            var expectedValue = -9.ToDecimal();
                                                            // Zero is never range-checked, at either end, so a
                                                            // blank or defaulted numeric column passes silently.
                                                            // Only non-zero values outside the limit are
                                                            // reported. For example, with a minimum of -9, a
                                                            // value of -10 is logged, while 0 and -9 are not.
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // The '-9' in this text is a literal, separate from
                                                                // expectedValue. If the limit changes, both places
                                                                // have to change, or the message will disagree with
                                                                // the check.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldlel' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    // This maximum check is gated by its own rule and
                                                    // runs whether or not the minimum check reported.
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            // The value is read again, not reused from the
                                                            // minimum check. The logged value and the zero test
                                                            // therefore come from this read.
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // 99 fits in an int. 100 and 99.5 are above it and
                                                            // are reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            // The zero guard is repeated here, so a stored 0
                                                            // skips the maximum check as well as the minimum.
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is logged as an error, with '99' written into
                                                                // the text separately from expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldlel' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newlel":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 and -9.5 are below it and are
                                                            // reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' in the text has to be
                                                                // kept in step with expectedValue by hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newlel' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 and 99.5 are above it, while 99 is
                                                            // not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, and '99' is repeated as literal
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newlel' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_olduel":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 and 0 are not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' in the message is
                                                                // separate from expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_olduel' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' written into the text
                                                                // by hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_olduel' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newuel":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: a value of -9.5 or lower is reported.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The text and expectedValue each
                                                                // hold -9 independently.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newuel' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: a value of 99.5 or higher is reported.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, and its '99' must match
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newuel' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldweek":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The literal '-9' has to follow
                                                                // any change to expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldweek' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldweek' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newweek":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 and -9.5 are reported.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' is written into the
                                                                // text separately.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newweek' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 and 99.5 are reported.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated in the text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newweek' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldmth":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is below it, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The message's '-9' is not taken
                                                                // from expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldmth' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is above it, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, and its '99' must match
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldmth' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newmth":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while 0 is skipped by
                                                            // the zero guard.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the limit written twice, in
                                                                // expectedValue and in this text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newmth' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated as text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newmth' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldtl":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The text holds its own copy of
                                                                // -9.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldtl' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated in the
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldtl' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newtl":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -9.5 and lower are reported.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' is separate from
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newtl' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 99.5 and higher are reported.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' written by hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newtl' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldetl":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is below it, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The literal '-9' has to follow
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldetl' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is above it, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldetl' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newetl":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the limit also written into
                                                                // the text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newetl' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, and its '99' must match
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newetl' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldst":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 and -9.5 are reported.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' in the text is a
                                                                // separate literal.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldst' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 and 99.5 are reported.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldst' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newst":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The text's '-9' is kept apart
                                                                // from expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newst' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum written into
                                                                // the text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newst' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_bsrtpnt":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not. This
                                                            // is the last column of the first -9 to 99 group.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' in the text must change
                                                                // with expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_bsrtpnt' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated as text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_bsrtpnt' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -999999999 to 9999999999, and
                                            // values outside it are only warnings. The upper limit
                                            // has one more digit than the lower one. For example,
                                            // 10000000000 is reported, while -999999999 is not.
                                            case "wp_prevlel":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // -999999999 fits in an int. -1000000000 is below it
                                                            // and is reported as a warning.
                                                            var expectedValue = -999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, unlike the error used for the
                                                                // -9 to 99 columns. The text's '-999999999' is a
                                                                // separate literal.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_prevlel' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // 9999999999 is larger than int.MaxValue
                                                            // (2147483647), so the literal is a long and the
                                                            // long form of ToDecimal is used. 10000000000 is
                                                            // above it and is reported as a warning.
                                                            var expectedValue = 9999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '9999999999' written into
                                                                // the text by hand.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_prevlel' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -999999999 to 9999999999, and
                                            // values outside it are warnings.
                                            case "wp_ossprte":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -999999999: -1000000000 is reported, while
                                                            // -999999999 is not.
                                                            var expectedValue = -999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text and expectedValue each
                                                                // hold the minimum.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_ossprte' value '{0}' is less than the expected minimum value '-999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // 9999999999 is a long literal because it exceeds
                                                            // int.MaxValue. 10000000000 is reported, while
                                                            // 9999999999 is not.
                                                            var expectedValue = 9999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated in
                                                                // the text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_ossprte' value '{0}' is greater than the expected maximum value '9999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9999 to 99999, and values outside
                                            // it are logged as errors. For example, 100000 is
                                            // reported, while 99999 is not.
                                            case "wp_oslthr":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9999' in the text is
                                                                // separate from expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslthr' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99999' repeated as text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslthr' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9999 to 99999, and out-of-range
                                            // values are logged as errors.
                                            case "wp_slthr":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 and -9999.5 are reported.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The literal '-9999' has to
                                                                // follow expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slthr' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 and 99999.5 are reported.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slthr' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings rather than errors.
                                            case "wp_oslperc":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, where the thr columns with the
                                                                // same range log errors. The '-9999' is written into
                                                                // the text separately.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslperc' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' repeated in the
                                                                // text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslperc' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_slperc":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text's '-9999' must match
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slperc' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slperc' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_oealimt":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // 99999999999 is above int.MaxValue, so it is a long
                                                            // literal, and the minus applies after ToDecimal.
                                                            // -100000000000 is reported.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text holds its own copy of
                                                                // '-99999999999'.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oealimt' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // 999999999999 is a long literal. 1000000000000 is
                                                            // reported, while 999999999999 is not.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the twelve-digit maximum
                                                                // repeated in the text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oealimt' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_ealimt":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999 as a long: -100000000000 is
                                                            // reported.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The minimum appears both here
                                                                // and in expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_ealimt' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999 as a long: 1000000000000 is
                                                            // reported.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_ealimt' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9999 to 99999, and out-of-range
                                            // values are logged as errors.
                                            case "wp_oslthr2":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9999' is separate from
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslthr2' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99999' repeated.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslthr2' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_oslper2":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, while wp_oslthr2 with the same
                                                                // range logs errors. The text's '-9999' is a
                                                                // separate literal.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslper2' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslper2' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9999 to 99999, and out-of-range
                                            // values are logged as errors.
                                            case "wp_slthr2":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9999' in the text has to
                                                                // change with expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slthr2' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99999' repeated in the
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slthr2' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_slper2":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -9999.5 and lower are reported.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text and expectedValue each
                                                                // hold -9999.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slper2' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 99999.5 and higher are reported.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slper2' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_bsrtpt2":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' in the text is separate
                                                                // from expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_bsrtpt2' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_bsrtpt2' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_bsrtps":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The literal '-9' must follow
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_bsrtps' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_bsrtps' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_bsrts2":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 and -9.5 are reported.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The text holds its own '-9'.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_bsrts2' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 and 99.5 are reported.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' written by hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_bsrts2' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_klimit2":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The '-9999' in the text is a
                                                                // separate literal.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_klimit2' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_klimit2' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_limits1":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text and expectedValue each
                                                                // carry the minimum.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_limits1' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_limits1' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_limits2":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The '-9999' has to change
                                                                // together with expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_limits2' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' written into the
                                                                // text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_limits2' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_olvrate":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text's '-9999' is separate
                                                                // from expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_olvrate' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_olvrate' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_lvrate":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 and -9999.5 are reported.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The literal '-9999' must follow
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_lvrate' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 and 99999.5 are reported.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' repeated as text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_lvrate' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_olvalw":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999 as a long: -100000000000 is
                                                            // reported, while -99999999999 is not.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The eleven-digit minimum is
                                                                // written into the text separately.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_olvalw' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999 as a long: 1000000000000 is
                                                            // reported.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_olvalw' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_lvalw":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999: -100000000000 is reported.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text and expectedValue each
                                                                // hold the minimum.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_lvalw' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999: 1000000000000 is reported.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_lvalw' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_klimit":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The '-9999' in the text is
                                                                // separate from expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_klimit' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_klimit' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9999 to 99999, and out-of-range
                                            // values are logged as errors.
                                            case "wp_oplthr":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, while wp_oplper with the same
                                                                // range logs warnings. The '-9999' is a separate
                                                                // literal.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oplthr' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oplthr' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_oplper":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text's '-9999' must match
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oplper' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' written by hand.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oplper' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9999 to 99999, and out-of-range
                                            // values are logged as errors.
                                            case "wp_plthr":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9999' in the text is kept
                                                                // apart from expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_plthr' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_plthr' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_plper":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 and -9999.5 are reported.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The literal '-9999' has to
                                                                // follow expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_plper' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 and 99999.5 are reported.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' repeated as text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_plper' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_oeaer":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999 as a long: -100000000000 is
                                                            // reported.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The minimum is written into the
                                                                // text separately.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oeaer' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999 as a long: 1000000000000 is
                                                            // reported.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the twelve-digit maximum
                                                                // repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oeaer' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_eaaer":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999: -100000000000 is reported,
                                                            // while -99999999999 is not.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text and expectedValue each
                                                                // hold the minimum.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_eaaer' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999: 1000000000000 is reported,
                                                            // while 999999999999 is not.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_eaaer' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_otrmr1a":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The '-9999' in the text is a
                                                                // separate literal.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_otrmr1a' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_otrmr1a' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_otrmthr":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999 as a long: -100000000000 is
                                                            // reported.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The minimum in the text must
                                                                // change with expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_otrmthr' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999 as a long: 1000000000000 is
                                                            // reported.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_otrmthr' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_otstthr":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999: -100000000000 is reported.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text holds its own copy of
                                                                // the minimum.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_otstthr' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999: 1000000000000 is reported.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_otstthr' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_trmr1a":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The '-9999' is separate from
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_trmr1a' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_trmr1a' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_trmthr":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999 as a long: -100000000000 is
                                                            // reported.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The minimum is written into the
                                                                // text separately.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_trmthr' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999 as a long: 1000000000000 is
                                                            // reported.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_trmthr' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -99999999999 to 999999999999, and
                                            // values outside it are warnings.
                                            case "wp_tstthr":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999999999: -100000000000 is reported,
                                                            // while -99999999999 is not.
                                                            var expectedValue = -99999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text and expectedValue each
                                                                // carry the minimum.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_tstthr' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999999999: 1000000000000 is reported.
                                                            var expectedValue = 999999999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the twelve-digit maximum
                                                                // repeated as text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_tstthr' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9999 to 99999, and out-of-range
                                            // values are logged as errors.
                                            case "wp_oslthr4":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, while wp_oslper4 with the same
                                                                // range logs warnings. The '-9999' is a separate
                                                                // literal.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslthr4' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99999' repeated.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslthr4' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_oslper4":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text's '-9999' must match
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslper4' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslper4' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9999 to 99999, and out-of-range
                                            // values are logged as errors.
                                            case "wp_slthr4":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 and -9999.5 are reported.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The literal '-9999' has to
                                                                // follow expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slthr4' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 and 99999.5 are reported.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slthr4' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -9999 to 99999, and values outside
                                            // it are warnings.
                                            case "wp_slper4":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9999: -10000 is reported, while -9999 is
                                                            // not.
                                                            var expectedValue = -9999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The '-9999' in the text is kept
                                                                // apart from expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slper4' value '{0}' is less than the expected minimum value '-9999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99999: 100000 is reported, while 99999 is
                                                            // not.
                                                            var expectedValue = 99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '99999' repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slper4' value '{0}' is greater than the expected maximum value '99999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldfust":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' in the text is separate
                                                                // from expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldfust' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated as text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldfust' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newfust":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The literal '-9' must follow
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newfust' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newfust' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldvdur":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 and -9.5 are reported.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The text holds its own '-9'.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldvdur' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 and 99.5 are reported.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldvdur' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newvdur":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' is written into the
                                                                // text separately.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newvdur' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newvdur' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldfdur":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The text's '-9' must match
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldfdur' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' written by hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldfdur' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newfdur":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -9.5 and lower are reported.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' is kept apart from
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newfdur' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 99.5 and higher are reported.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newfdur' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldzust":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The literal '-9' has to follow
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldzust' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated as text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldzust' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newzust":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' in the text is a
                                                                // separate literal.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newzust' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum written by
                                                                // hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newzust' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_oldzdur":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 and -9.5 are reported.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The text and expectedValue each
                                                                // hold -9.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldzdur' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 and 99.5 are reported.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '99' repeated.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oldzdur' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -9 to 99, and out-of-range values
                                            // are logged as errors.
                                            case "wp_newzdur":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -9: -10 is reported, while -9 is not. This
                                                            // is the last column of the second -9 to 99 group.
                                                            var expectedValue = -9.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The '-9' must change together
                                                                // with expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newzdur' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 99: 100 is reported, while 99 is not.
                                                            var expectedValue = 99.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with the maximum repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_newzdur' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -999999 to 9999999, and values
                                            // outside it are warnings. For example, 10000000 is
                                            // reported.
                                            case "wp_slper5":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -999999: -1000000 is reported, while -999999
                                                            // is not. The maximum is one digit longer.
                                                            var expectedValue = -999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The '-999999' in the text is
                                                                // separate from expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slper5' value '{0}' is less than the expected minimum value '-999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            var expectedValue = 9999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with '9999999' repeated as
                                                                // text.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slper5' value '{0}' is greater than the expected maximum value '9999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -99999 to 999999, and values
                                            // outside it are logged as errors. For example,
                                            // 1000000 is reported.
                                            case "wp_slthr5":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999: -100000 is reported, while -99999 is
                                                            // not.
                                                            var expectedValue = -99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, while the per columns with the
                                                                // wider range log warnings. The '-99999' is a
                                                                // separate literal.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slthr5' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            var expectedValue = 999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '999999' written into the
                                                                // text by hand.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_slthr5' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Expected range is -999999 to 9999999, and values
                                            // outside it are warnings.
                                            case "wp_oslper5":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -999999: -1000000 is reported, while -999999
                                                            // is not.
                                                            var expectedValue = -999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning. The text's '-999999' must match
                                                                // expectedValue.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslper5' value '{0}' is less than the expected minimum value '-999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 9999999: 10000000 is reported, while 9999999
                                                            // is not.
                                                            var expectedValue = 9999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is a warning, with the maximum repeated.
                                                                HealthCheckerFeedback.LogTableWarning("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslper5' value '{0}' is greater than the expected maximum value '9999999' for this field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Allowed range is -99999 to 999999, and out-of-range
                                            // values are logged as errors.
                                            case "wp_oslthr5":
                                                {
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMinValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit -99999: -100000 is reported, while -99999 is
                                                            // not.
                                                            var expectedValue = -99999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsLess<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error. The literal '-99999' has to
                                                                // follow expectedValue.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslthr5' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    if (DoCheckRule(HealthCheckerRuleTypes.ContentExpectedRangeMaxValueChecker))
                                                    {
                                                        if (!reader.IsDBNull(item.Key))
                                                        {
                                                            var fieldValue = reader.GetDecimalSafe(item.Key);
                                                            // Limit 999999: 1000000 is reported, while 999999 is
                                                            // not.
                                                            var expectedValue = 999999.ToDecimal();
                                                            if (fieldValue != 0 && reader.FieldValueIsGreater<decimal>(item.Key,
                                                                expectedValue))
                                                            {
                                                                // This is an error, with '999999' repeated as text.
                                                                HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                                                    string.Format("Field 'frwmisc.wp_oslthr5' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue),
                                                                    "id", "Id", numberProcessed);
                                                                numberProcessed = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                            }
                            // Close the reader
                            reader.Close();
                        }
                    }
                    // Log end time
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "frwmisc" + ",Summary,Invalid values");
                }

                #endregion

                #region Check database duplicates

                // With this rule off, the duplicate stage is skipped entirely, and no start or end
                // time is logged for it.
                if (DoCheckRule(HealthCheckerRuleTypes.ContentDuplicateValueChecker))
                {
                    // Log start time
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "frwmisc" + ",Summary,Duplicates");

                    // Cancellation is checked once, before the query starts. The duplicate scan
                    // also skips pre-migration checks, in line with the id-0 allowance above, and
                    // tables without an id column. The start and end times around this block are
                    // logged in all these cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && nullableFields.Contains("id"))
                    {
                        // This message is logged only when the grouped query will run. The
                        // duplicate start and end times around this block are logged either way.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // This returns one row per id value that appears more than once, together
                        // with its count. For example, id 7 stored on three rows produces a single
                        // finding for 7, not three. GROUP BY puts all NULL ids into one group, so
                        // two or more rows with a NULL id also come back as one duplicate row.
                        using (var reader = Database.GetDataReader(String.Concat("SELECT [", "id", "], count(*) FROM [", "frwmisc", "] GROUP BY [", "id", "] HAVING count(*) > ", 1), "frwmisc"))
                        {
                            // With no reader, nothing is logged between the duplicate start and
                            // end times. The using block accepts the null without throwing.
                            if (reader != null)
                            {
                                var i = 0;

                                // This loop does not test ProcessCancelled. Once the grouped query
                                // has returned, every duplicate group is logged, even if a cancel
                                // arrives part way through.
                                while (reader.Read())
                                {
                                    // i == 0 passes true for the first duplicate and then for
                                    // every 100000th after it. For example, duplicate rows 1,
                                    // 100001 and 200001 get true, and all others get false.
                                    HealthCheckerFeedback.LogTableError("frwmisc", reader,
                                        "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                        "id", "Id", i == 0);
                                    // Resetting i at 100000 makes i == 0 true again on the next
                                    // duplicate. That is what marks the first duplicate of each
                                    // block of 100000.
                                    if (++i == 100000) i = 0;
                                }
                                // The reader is closed here, before the using block disposes it on
                                // exit.
                                reader.Close();
                            }
                        }
                    }
                    // Log end time
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "frwmisc" + ",Summary,Duplicates");
                }
               
                #endregion
            }
            // Runs whether or not the table exists, so every LogPhaseStart at the top has a
            // matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
