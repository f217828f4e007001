/*
 * Scans the frwmisc table for values that would cause trouble once the data is moved to the newer
 * database format, and reports each problem through HealthCheckerFeedback. It reads the column
 * names once and builds three work lists. Each list holds only columns that exist, and two of them
 * also depend on the rule types DoCheckRule enables. One OleDbDataReader pass then checks every
 * row: numeric fields must be readable, dates must not be very old, required columns must be
 * filled, and fixed-width numbers must stay within their digit limits. A grouped query afterwards
 * reports any id stored more than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the frwmisc checks in a fixed order: the row-level value checks first, then the
        /// duplicate-id query, and LogPhaseEnd last. The method returns nothing. Every finding,
        /// whether error or warning, goes out through HealthCheckerFeedback, and the cancel state
        /// is read from HealthCheckerFeedback.Result.
        /// </summary>
        private void ValidateTable_frwmisc()
        { 
            // Opens the table phase that LogPhaseEnd closes at the bottom of the method. That
            // closing call sits outside the table-exists test, so a database without frwmisc still
            // gets a matching start and end, with nothing logged between them.
            HealthCheckerFeedback.LogPhaseStart("Table frwmisc", "frwmisc", "Misc statutory sets");

            // When frwmisc is absent, none of the checks run and nothing here reports the missing
            // table. Control falls straight through to LogPhaseEnd.
            if (Database.DoesTableExist("frwmisc"))
            {
                // Get the list of column names in the table
                string[] columnsInTable = Database.GetAllFieldNames("frwmisc", "");

                // Create some lists of the columns that we need to test

                // Create a list that will hold the list of nullable number fields that we need to test
                List<string> nullableNumberFieldsToCheck = new List<string>();

                // Populate the list of nullable number fields to check
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("id")) nullableNumberFieldsToCheck.Add("id");
                // Each guard asks DoCheckRule again and also requires the column to exist. A table
                // that lacks some wp_ columns therefore just tests fewer of them. If
                // NullValueCheckingRule is off, every guard fails, the list stays empty, and the
                // readability loop in each row does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldlel")) nullableNumberFieldsToCheck.Add("wp_oldlel");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newlel")) nullableNumberFieldsToCheck.Add("wp_newlel");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_olduel")) nullableNumberFieldsToCheck.Add("wp_olduel");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newuel")) nullableNumberFieldsToCheck.Add("wp_newuel");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldweek")) nullableNumberFieldsToCheck.Add("wp_oldweek");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newweek")) nullableNumberFieldsToCheck.Add("wp_newweek");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldmth")) nullableNumberFieldsToCheck.Add("wp_oldmth");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newmth")) nullableNumberFieldsToCheck.Add("wp_newmth");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldtl")) nullableNumberFieldsToCheck.Add("wp_oldtl");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newtl")) nullableNumberFieldsToCheck.Add("wp_newtl");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldetl")) nullableNumberFieldsToCheck.Add("wp_oldetl");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newetl")) nullableNumberFieldsToCheck.Add("wp_newetl");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldst")) nullableNumberFieldsToCheck.Add("wp_oldst");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newst")) nullableNumberFieldsToCheck.Add("wp_newst");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_bsrtpnt")) nullableNumberFieldsToCheck.Add("wp_bsrtpnt");
                // wp_prevlel and wp_ossprte join the readability list like the other wp_ columns.
                // Their wider digit limits only matter later, in the post-migration switch.
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_prevlel")) nullableNumberFieldsToCheck.Add("wp_prevlel");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_ossprte")) nullableNumberFieldsToCheck.Add("wp_ossprte");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oslthr")) nullableNumberFieldsToCheck.Add("wp_oslthr");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_slthr")) nullableNumberFieldsToCheck.Add("wp_slthr");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oslperc")) nullableNumberFieldsToCheck.Add("wp_oslperc");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_slperc")) nullableNumberFieldsToCheck.Add("wp_slperc");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oealimt")) nullableNumberFieldsToCheck.Add("wp_oealimt");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_ealimt")) nullableNumberFieldsToCheck.Add("wp_ealimt");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oslthr2")) nullableNumberFieldsToCheck.Add("wp_oslthr2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oslper2")) nullableNumberFieldsToCheck.Add("wp_oslper2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_slthr2")) nullableNumberFieldsToCheck.Add("wp_slthr2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_slper2")) nullableNumberFieldsToCheck.Add("wp_slper2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_bsrtpt2")) nullableNumberFieldsToCheck.Add("wp_bsrtpt2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_bsrtps")) nullableNumberFieldsToCheck.Add("wp_bsrtps");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_bsrts2")) nullableNumberFieldsToCheck.Add("wp_bsrts2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_klimit2")) nullableNumberFieldsToCheck.Add("wp_klimit2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_limits1")) nullableNumberFieldsToCheck.Add("wp_limits1");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_limits2")) nullableNumberFieldsToCheck.Add("wp_limits2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_olvrate")) nullableNumberFieldsToCheck.Add("wp_olvrate");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_lvrate")) nullableNumberFieldsToCheck.Add("wp_lvrate");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_olvalw")) nullableNumberFieldsToCheck.Add("wp_olvalw");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_lvalw")) nullableNumberFieldsToCheck.Add("wp_lvalw");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_klimit")) nullableNumberFieldsToCheck.Add("wp_klimit");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oplthr")) nullableNumberFieldsToCheck.Add("wp_oplthr");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oplper")) nullableNumberFieldsToCheck.Add("wp_oplper");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_plthr")) nullableNumberFieldsToCheck.Add("wp_plthr");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_plper")) nullableNumberFieldsToCheck.Add("wp_plper");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oeaer")) nullableNumberFieldsToCheck.Add("wp_oeaer");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_eaaer")) nullableNumberFieldsToCheck.Add("wp_eaaer");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_otrmr1a")) nullableNumberFieldsToCheck.Add("wp_otrmr1a");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_otrmthr")) nullableNumberFieldsToCheck.Add("wp_otrmthr");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_otstthr")) nullableNumberFieldsToCheck.Add("wp_otstthr");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_trmr1a")) nullableNumberFieldsToCheck.Add("wp_trmr1a");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_trmthr")) nullableNumberFieldsToCheck.Add("wp_trmthr");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_tstthr")) nullableNumberFieldsToCheck.Add("wp_tstthr");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oslthr4")) nullableNumberFieldsToCheck.Add("wp_oslthr4");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oslper4")) nullableNumberFieldsToCheck.Add("wp_oslper4");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_slthr4")) nullableNumberFieldsToCheck.Add("wp_slthr4");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_slper4")) nullableNumberFieldsToCheck.Add("wp_slper4");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldfust")) nullableNumberFieldsToCheck.Add("wp_oldfust");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newfust")) nullableNumberFieldsToCheck.Add("wp_newfust");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldvdur")) nullableNumberFieldsToCheck.Add("wp_oldvdur");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newvdur")) nullableNumberFieldsToCheck.Add("wp_newvdur");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldfdur")) nullableNumberFieldsToCheck.Add("wp_oldfdur");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newfdur")) nullableNumberFieldsToCheck.Add("wp_newfdur");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldzust")) nullableNumberFieldsToCheck.Add("wp_oldzust");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newzust")) nullableNumberFieldsToCheck.Add("wp_newzust");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oldzdur")) nullableNumberFieldsToCheck.Add("wp_oldzdur");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_newzdur")) nullableNumberFieldsToCheck.Add("wp_newzdur");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_slper5")) nullableNumberFieldsToCheck.Add("wp_slper5");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_slthr5")) nullableNumberFieldsToCheck.Add("wp_slthr5");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oslper5")) nullableNumberFieldsToCheck.Add("wp_oslper5");
                // The order of this list is the order of the readability tests in each row. It
                // therefore also sets the order in which unreadable-value errors for one record
                // reach the log.
                if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheckingRule) && columnsInTable.Contains("wp_oslthr5")) nullableNumberFieldsToCheck.Add("wp_oslthr5");

                // Create a list that will hold the list of date fields that we need to test. Initialise this list with a Pair objects containing the array
                // index of the field we need to test, and the field name
                List<KeyValuePair<int, string>> dateFieldsToCheckForPreMigration = new List<KeyValuePair<int, string>>();

                // Populate the list of date fields to check
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldDateCheckingRule) && columnsInTable.Contains("datecreated")) dateFieldsToCheckForPreMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "datecreated") + 1, "datecreated"));
                // Each entry pairs the column's position in columnsInTable plus one with its name.
                // The extra one is needed because the row query puts RecNo() as recno ahead of
                // every table column, so a column at array index 3 is read from reader ordinal 4.
                // GetArrayIndex is only called after Contains has succeeded, so a missing column
                // never reaches it.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldDateCheckingRule) && columnsInTable.Contains("datemodified")) dateFieldsToCheckForPreMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "datemodified") + 1, "datemodified"));
                // wp_olddte and wp_newdte get the same very-old-date test as the two columns
                // above. Only DateFieldDateCheckingRule gates them, and it is asked again for each
                // column.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldDateCheckingRule) && columnsInTable.Contains("wp_olddte")) dateFieldsToCheckForPreMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_olddte") + 1, "wp_olddte"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldDateCheckingRule) && columnsInTable.Contains("wp_newdte")) dateFieldsToCheckForPreMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newdte") + 1, "wp_newdte"));

                // Define the set of fields to check if the data is already in new DB format
                List<KeyValuePair<int, string>> fieldsToCheckForPostMigration = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without any rule check: every
                // listed column that exists is added. The rule for each column is tested inside
                // the switch, once per row. So this list is non-empty whenever the table holds
                // even one of these columns, and that alone is enough to open the row reader
                // below.
                if (columnsInTable.Contains("id")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "id") + 1, "id"));
                if (columnsInTable.Contains("datecreated")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "datecreated") + 1, "datecreated"));
                if (columnsInTable.Contains("datemodified")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "datemodified") + 1, "datemodified"));
                // state appears only in this list. Besides its own required-value test, its value
                // in each row decides whether empty required columns in that row are logged as
                // warnings or as errors.
                if (columnsInTable.Contains("state")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "state") + 1, "state"));
                // From here on, the entries are numeric columns whose switch cases apply
                // digit-width limits. The key is the same recno-shifted ordinal used for the date
                // list.
                if (columnsInTable.Contains("wp_oldlel")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldlel") + 1, "wp_oldlel"));
                if (columnsInTable.Contains("wp_newlel")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newlel") + 1, "wp_newlel"));
                if (columnsInTable.Contains("wp_olduel")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_olduel") + 1, "wp_olduel"));
                if (columnsInTable.Contains("wp_newuel")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newuel") + 1, "wp_newuel"));
                if (columnsInTable.Contains("wp_oldweek")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldweek") + 1, "wp_oldweek"));
                if (columnsInTable.Contains("wp_newweek")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newweek") + 1, "wp_newweek"));
                if (columnsInTable.Contains("wp_oldmth")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldmth") + 1, "wp_oldmth"));
                if (columnsInTable.Contains("wp_newmth")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newmth") + 1, "wp_newmth"));
                if (columnsInTable.Contains("wp_oldtl")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldtl") + 1, "wp_oldtl"));
                if (columnsInTable.Contains("wp_newtl")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newtl") + 1, "wp_newtl"));
                if (columnsInTable.Contains("wp_oldetl")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldetl") + 1, "wp_oldetl"));
                if (columnsInTable.Contains("wp_newetl")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newetl") + 1, "wp_newetl"));
                if (columnsInTable.Contains("wp_oldst")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldst") + 1, "wp_oldst"));
                if (columnsInTable.Contains("wp_newst")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newst") + 1, "wp_newst"));
                if (columnsInTable.Contains("wp_bsrtpnt")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_bsrtpnt") + 1, "wp_bsrtpnt"));
                if (columnsInTable.Contains("wp_prevlel")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_prevlel") + 1, "wp_prevlel"));
                if (columnsInTable.Contains("wp_ossprte")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_ossprte") + 1, "wp_ossprte"));
                if (columnsInTable.Contains("wp_oslthr")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oslthr") + 1, "wp_oslthr"));
                if (columnsInTable.Contains("wp_slthr")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_slthr") + 1, "wp_slthr"));
                if (columnsInTable.Contains("wp_oslperc")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oslperc") + 1, "wp_oslperc"));
                if (columnsInTable.Contains("wp_slperc")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_slperc") + 1, "wp_slperc"));
                if (columnsInTable.Contains("wp_oealimt")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oealimt") + 1, "wp_oealimt"));
                if (columnsInTable.Contains("wp_ealimt")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_ealimt") + 1, "wp_ealimt"));
                if (columnsInTable.Contains("wp_oslthr2")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oslthr2") + 1, "wp_oslthr2"));
                if (columnsInTable.Contains("wp_oslper2")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oslper2") + 1, "wp_oslper2"));
                if (columnsInTable.Contains("wp_slthr2")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_slthr2") + 1, "wp_slthr2"));
                if (columnsInTable.Contains("wp_slper2")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_slper2") + 1, "wp_slper2"));
                if (columnsInTable.Contains("wp_bsrtpt2")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_bsrtpt2") + 1, "wp_bsrtpt2"));
                if (columnsInTable.Contains("wp_bsrtps")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_bsrtps") + 1, "wp_bsrtps"));
                if (columnsInTable.Contains("wp_bsrts2")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_bsrts2") + 1, "wp_bsrts2"));
                if (columnsInTable.Contains("wp_klimit2")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_klimit2") + 1, "wp_klimit2"));
                if (columnsInTable.Contains("wp_limits1")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_limits1") + 1, "wp_limits1"));
                if (columnsInTable.Contains("wp_limits2")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_limits2") + 1, "wp_limits2"));
                if (columnsInTable.Contains("wp_olvrate")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_olvrate") + 1, "wp_olvrate"));
                if (columnsInTable.Contains("wp_lvrate")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_lvrate") + 1, "wp_lvrate"));
                if (columnsInTable.Contains("wp_olvalw")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_olvalw") + 1, "wp_olvalw"));
                if (columnsInTable.Contains("wp_lvalw")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_lvalw") + 1, "wp_lvalw"));
                if (columnsInTable.Contains("wp_klimit")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_klimit") + 1, "wp_klimit"));
                if (columnsInTable.Contains("wp_oplthr")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oplthr") + 1, "wp_oplthr"));
                if (columnsInTable.Contains("wp_oplper")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oplper") + 1, "wp_oplper"));
                if (columnsInTable.Contains("wp_plthr")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_plthr") + 1, "wp_plthr"));
                if (columnsInTable.Contains("wp_plper")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_plper") + 1, "wp_plper"));
                if (columnsInTable.Contains("wp_oeaer")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oeaer") + 1, "wp_oeaer"));
                if (columnsInTable.Contains("wp_eaaer")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_eaaer") + 1, "wp_eaaer"));
                if (columnsInTable.Contains("wp_otrmr1a")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_otrmr1a") + 1, "wp_otrmr1a"));
                if (columnsInTable.Contains("wp_otrmthr")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_otrmthr") + 1, "wp_otrmthr"));
                if (columnsInTable.Contains("wp_otstthr")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_otstthr") + 1, "wp_otstthr"));
                if (columnsInTable.Contains("wp_trmr1a")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_trmr1a") + 1, "wp_trmr1a"));
                if (columnsInTable.Contains("wp_trmthr")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_trmthr") + 1, "wp_trmthr"));
                if (columnsInTable.Contains("wp_tstthr")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_tstthr") + 1, "wp_tstthr"));
                if (columnsInTable.Contains("wp_oslthr4")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oslthr4") + 1, "wp_oslthr4"));
                if (columnsInTable.Contains("wp_oslper4")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oslper4") + 1, "wp_oslper4"));
                if (columnsInTable.Contains("wp_slthr4")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_slthr4") + 1, "wp_slthr4"));
                if (columnsInTable.Contains("wp_slper4")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_slper4") + 1, "wp_slper4"));
                if (columnsInTable.Contains("wp_oldfust")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldfust") + 1, "wp_oldfust"));
                if (columnsInTable.Contains("wp_newfust")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newfust") + 1, "wp_newfust"));
                if (columnsInTable.Contains("wp_oldvdur")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldvdur") + 1, "wp_oldvdur"));
                if (columnsInTable.Contains("wp_newvdur")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newvdur") + 1, "wp_newvdur"));
                if (columnsInTable.Contains("wp_oldfdur")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldfdur") + 1, "wp_oldfdur"));
                if (columnsInTable.Contains("wp_newfdur")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newfdur") + 1, "wp_newfdur"));
                if (columnsInTable.Contains("wp_oldzust")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldzust") + 1, "wp_oldzust"));
                if (columnsInTable.Contains("wp_newzust")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newzust") + 1, "wp_newzust"));
                if (columnsInTable.Contains("wp_oldzdur")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oldzdur") + 1, "wp_oldzdur"));
                if (columnsInTable.Contains("wp_newzdur")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_newzdur") + 1, "wp_newzdur"));
                if (columnsInTable.Contains("wp_slper5")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_slper5") + 1, "wp_slper5"));
                if (columnsInTable.Contains("wp_slthr5")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_slthr5") + 1, "wp_slthr5"));
                if (columnsInTable.Contains("wp_oslper5")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oslper5") + 1, "wp_oslper5"));
                // The keys stored here are reader ordinals, and the switch reads by position. If
                // the row query stopped putting recno first, every key here and in the date list
                // would point one column too far.
                if (columnsInTable.Contains("wp_oslthr5")) fieldsToCheckForPostMigration.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(columnsInTable, "wp_oslthr5") + 1, "wp_oslthr5"));

                // If there are any table columns to test
                if ((nullableNumberFieldsToCheck.Count > 0) || (dateFieldsToCheckForPreMigration.Count > 0) || (fieldsToCheckForPostMigration.Count > 0))
                {
                    // Inform the Health Checker Manager we are testing the contents of a Table
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts a timer keyed by this exact string. LogEndTime with the identical key
                    // closes it after the scan, even when no reader was returned, so the two
                    // strings must stay the same.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwmisc,Summary,Invalid values");
                    // RecNo() adds each row's record number as a recno column ahead of all table
                    // columns. This shifts every table column one ordinal to the right, which is
                    // why the date and post-migration lists store index plus one.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM frwmisc", "frwmisc", "");
                    // A null reader skips every row check without logging anything beyond the
                    // timer end.
                    if (dataReader != null)
                    {
                        // Counts single field reads across all rows, not rows. With 20
                        // readable-number columns per row, the 100000 threshold is reached every
                        // 5000 rows.
                        int batchCounterPre = 0;
                        // Starts true and is only ever set to false in this method, never back.
                        // After the first problem anywhere in the table, every later log call
                        // therefore receives false. It is passed as the last argument to
                        // LogTableError and LogTableWarning; the date checks pass a literal true
                        // instead.
                        bool dataTypeCheckResult = true;

                        // Whatever its name, this is the running batch number shown in the
                        // progress message. It is pre-incremented, so the first message reads
                        // batch 1.
                        int batchCounterPost = 0;
                        // Holds the text of the last field read. What the loop needs is whether
                        // the read throws, not the text itself.
                        string fieldContents = string.Empty;
                        // Cancellation is checked before each Read, so a cancel takes effect at
                        // the next row boundary. The row already in hand is still checked in full.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Create a list to hold the columns with problems in the current row
                            List<string> columnsWithProblems = new List<string>();

                            // Test each of the specified nullable number fields in the row
                            foreach (string columnName in nullableNumberFieldsToCheck)
                            {
                                // Converting the value to a string forces the provider to produce
                                // it. A stored number too large for its field fails at this point,
                                // and catching that failure is the purpose of this loop.
                                try
                                {
                                    // The indexer looks the column up by name, while the later
                                    // checks use the recno-shifted ordinals. Both reach the same
                                    // field.
                                    fieldContents = dataReader[columnName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // Determine the message to display based on the exception
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader,
                                            "Cannot read value from 'frwmisc." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", dataTypeCheckResult);
                                    else
                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader,
                                            "Cannot read value from 'frwmisc." + columnName + "'. Reason: " + ex.Message + ".",
                                            "id", "Id", dataTypeCheckResult);

                                    // Only this InvalidOperationException path records the column.
                                    // The post-migration switch then skips that column for this
                                    // row instead of reading the same unreadable value a second
                                    // time.
                                    columnsWithProblems.Add(columnName);
                                    // From this point on, every later log call for the table
                                    // receives false.
                                    dataTypeCheckResult = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, but the
                                    // column is not added to columnsWithProblems. The switch below
                                    // will therefore still try to read that column in this row.
                                    HealthCheckerFeedback.LogTableError("frwmisc", dataReader,
                                            "Cannot read value from 'frwmisc." + columnName + "'. Reason: " + ex.Message + ".", "id",
                                            "Id", dataTypeCheckResult);
                                    // As on the path above, the flag stays false for the rest of
                                    // the scan.
                                    dataTypeCheckResult = false;
                                }

                                // Update the batch processed counter
                                batchCounterPre++;
                                // Progress is reported once per 100000 field reads, and the
                                // counter then restarts at zero. Worked: 50 checked fields in each
                                // of 4000 rows make 200000 reads, so batches 1 and 2 are logged.
                                if (batchCounterPre == 100000)
                                {
                                    // Inform the Health Checker Manager of our progress
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchCounterPost));

                                    // Reset the counter ready for the next batch
                                    batchCounterPre = 0;
                                }
                            } // for each field in the nullable number fields list

                            // Test each of the date fields in the row
                            foreach (KeyValuePair<int, string> dateKeyPair in dateFieldsToCheckForPreMigration)
                            {
                                // IsDBNull is tested first, so GetDateTime is never called on a
                                // null. Only years up to 1898 go further. A date in 1899 or later
                                // passes silently; 30/12/1899, for example, raises nothing.
                                if (!dataReader.IsDBNull(dateKeyPair.Key) && dataReader.GetDateTime(dateKeyPair.Key).Year < 1899)
                                {
                                    // Dates before 01/01/1753 are errors; dates from 1753 to 1898
                                    // are warnings. Worked: 15/06/1700 logs an error, and
                                    // 01/01/1800 logs a 'Suspect date' warning. 31/12/1752 is
                                    // still an error, because the comparison is strictly earlier
                                    // than 1753-01-01.
                                    if (dataReader.GetDateTime(dateKeyPair.Key) < (new DateTime(1753, 1, 1)))
                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader,
                                            "Invalid date '" + dataReader.GetDateTime(dateKeyPair.Key).ToString("dd/MM/yyyy") +
                                                "' in field '" + dateKeyPair.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader,
                                            "Suspect date '" + dataReader.GetDateTime(dateKeyPair.Key).ToString("dd/MM/yyyy") +
                                                "' in field '" + dateKeyPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check if the information is already in the new system DB and is in new format
                            bool isDataAlreadyInNewFormat = columnsInTable.Contains("state") && dataReader["state"].ToString() == "2";

                            // Test each of the specified fields in the row
                            foreach (KeyValuePair<int, string> fieldKeyPair in fieldsToCheckForPostMigration)
                            {
                                // A column whose read threw InvalidOperationException in this row
                                // is skipped, so one bad value yields one read error rather than a
                                // second failure here. columnsWithProblems is rebuilt for every
                                // row, so a column is skipped only in the row where it failed.
                                if (!columnsWithProblems.Contains(fieldKeyPair.Value))
                                {
                                    // Each case tests one column, chosen by its name. A listed
                                    // name with no matching case does nothing. The cases run in
                                    // the order fieldsToCheckForPostMigration was built, not in
                                    // table order.
                                    switch (fieldKeyPair.Value)
                                    {
                                        // id must hold a value. Whether it is flagged depends on
                                        // the check mode as well as the data: null always fails,
                                        // but zero fails only when IsPreMigrationHealthCheck is
                                        // false.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredColumnValueCheckingRule))
                                            {
                                                // Worked: in a pre-migration run, an id of 0 passes
                                                // and a null id fails. In any other run both fail.
                                                // An id of 42 passes in either mode.
                                                if (dataReader.IsDBNull(fieldKeyPair.Key) ||
                                                        (dataReader.GetDecimalSafe(fieldKeyPair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // A row whose state reads as 2 is treated as already
                                                    // converted, so an empty required value there is
                                                    // only a warning. Every other row gets an error with
                                                    // the same text.
                                                    if (isDataAlreadyInNewFormat)
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, "Field 'frwmisc.id' value is empty but should have a value", "id", "Id", dataTypeCheckResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, "Field 'frwmisc.id' value is empty but should have a value", "id", "Id", dataTypeCheckResult);

                                                    // Set only after logging, so the message for this
                                                    // problem still received the flag's earlier value.
                                                    dataTypeCheckResult = false;
                                                }
                                            }
                                            break;
                                        // datecreated fails when it is null or equals
                                        // VariantBlankDate. Any other date passes here, however
                                        // old, and is judged only by the earlier date test.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredColumnValueCheckingRule))
                                            {
                                                // The null test must come first: GetDateTime on a
                                                // DBNull value throws instead of returning a date.
                                                if (dataReader.IsDBNull(fieldKeyPair.Key) || dataReader.GetDateTime(fieldKeyPair.Key) == VariantBlankDate)
                                                {
                                                    if (isDataAlreadyInNewFormat)
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, "Field 'frwmisc.datecreated' value is empty but should have a value", "id", "Id", dataTypeCheckResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, "Field 'frwmisc.datecreated' value is empty but should have a value", "id", "Id", dataTypeCheckResult);

                                                    dataTypeCheckResult = false;
                                                }
                                            }
                                            break;
                                        // datemodified follows the datecreated rule exactly. Null
                                        // or VariantBlankDate counts as empty, and the row's state
                                        // picks warning or error.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredColumnValueCheckingRule))
                                            {
                                                // As with datecreated, the IsDBNull test
                                                // short-circuits before GetDateTime can see a null.
                                                if (dataReader.IsDBNull(fieldKeyPair.Key) || dataReader.GetDateTime(fieldKeyPair.Key) == VariantBlankDate)
                                                {
                                                    if (isDataAlreadyInNewFormat)
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, "Field 'frwmisc.datemodified' value is empty but should have a value", "id", "Id", dataTypeCheckResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, "Field 'frwmisc.datemodified' value is empty but should have a value", "id", "Id", dataTypeCheckResult);

                                                    dataTypeCheckResult = false;
                                                }
                                            }
                                            break;
                                        // state fails when it is null or when GetInt16Safe reads
                                        // it as 0. A null state becomes an empty string in the
                                        // new-format test, so isDataAlreadyInNewFormat is false
                                        // for it. A null state is therefore always reported as an
                                        // error, never as a warning.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredColumnValueCheckingRule))
                                            {
                                                // Worked: a state of 2 passes, a null state fails
                                                // through IsDBNull, and a 0 fails through the second
                                                // test.
                                                if (dataReader.IsDBNull(fieldKeyPair.Key) || dataReader.GetInt16Safe(fieldKeyPair.Key) == 0)
                                                {
                                                    if (isDataAlreadyInNewFormat)
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, "Field 'frwmisc.state' value is empty but should have a value", "id", "Id", dataTypeCheckResult);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, "Field 'frwmisc.state' value is empty but should have a value", "id", "Id", dataTypeCheckResult);

                                                    dataTypeCheckResult = false;
                                                }
                                            }
                                            break;
                                        // wp_oldlel gets two independent range checks sized from a
                                        // one-digit width. The lower bound is -(10^1 - 1) = -9 and
                                        // the upper bound is 10^2 - 1 = 99. Worked: a stored -40
                                        // trips only the first rule, 250 trips only the second,
                                        // and 7 passes both. A null value skips both rules, so a
                                        // null wp_oldlel is never range-reported here.
                                        case "wp_oldlel":
                                            // Each bound has its own rule switch. Turning
                                            // FixedWidthNonZeroDecimalMaximumValueCheckingRule off
                                            // removes only the lower-bound test; the upper one
                                            // stays in force.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    // This decimal only feeds the zero guard and the
                                                    // message text. The comparison itself is done by
                                                    // FieldValueIsLess on the reader, so the printed
                                                    // value and the compared value come from separate
                                                    // reads.
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // Math.Pow returns a double, which is converted to
                                                    // decimal here. For powers of ten this small the
                                                    // conversion is exact and gives 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    // Zero is excluded before comparing, so a row
                                                    // holding 0 never reaches FieldValueIsLess. Since 0
                                                    // lies inside the range anyway, no result changes.
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        // Reported as an error, matching the 'allowed
                                                        // minimum' wording. The message prints both the
                                                        // value read and the negated bound, for example
                                                        // '-40' against '-9'.
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldlel' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        // Cleared only after logging, so the call above
                                                        // still received the flag's earlier value.
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            // A second, separate rule for the upper bound. It
                                            // reads the field again because the decimal from the
                                            // first block is scoped to that block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // The exponent here is one more than the width noted
                                                    // on the lower bound, so the accepted span is -9 to
                                                    // 99 and is not symmetric about zero.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldlel' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            // C# requires break at the end of each non-empty case;
                                            // there is no fall-through into wp_newlel.
                                            break;
                                        // wp_newlel uses the same one-digit sizing as wp_oldlel:
                                        // anything below -9 or above 99 is an error. Worked: -10
                                        // is reported by the first rule with bound '-9', 100 by
                                        // the second with bound '99', and 55 is accepted.
                                        case "wp_newlel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9, which the comparison below negates
                                                    // to the lower limit -9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newlel' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99, so a reading of 100 or more exceeds
                                                    // it.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newlel' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_olduel is limited to the span -9 to 99, and breaches
                                        // on either side are errors through LogTableError. Worked:
                                        // -30 fails the lower rule, 400 fails the upper rule, and
                                        // 12 passes. A value already marked unreadable in this row
                                        // never gets this far.
                                        case "wp_olduel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // The lower limit comes from the one-digit width:
                                                    // Math.Pow(10, 1) - 1 gives 9, and the test uses -9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_olduel' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // Upper limit 99 from the two-digit exponent. A
                                                    // value of 150 would be logged with maximum '99'.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_olduel' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newuel carries the same -9 to 99 limits. The state
                                        // column plays no part here: unlike the required-value
                                        // cases, an out-of-range number is an error even in a row
                                        // whose state is 2.
                                        case "wp_newuel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9 from 10^1 - 1; the comparison below uses its
                                                    // negation, -9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newuel' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99 from 10^2 - 1. Worked: a stored 300 is reported
                                                    // with maximum '99'.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newuel' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldweek is held to -9 through 99, with errors on both
                                        // sides. Worked: 53 and -1 pass, -20 is reported as below
                                        // '-9', and 520 as above '99'. IsPreMigrationHealthCheck
                                        // does not change this case; within the switch only the id
                                        // case reads it.
                                        case "wp_oldweek":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // One-digit width: 10^1 - 1 = 9. The value is
                                                    // computed again for every row, but it is always the
                                                    // same.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldweek' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // Upper exponent 2: 10^2 - 1 = 99. A week number
                                                    // such as 52 sits inside it.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldweek' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newweek mirrors wp_oldweek: the lower limit is -9 and
                                        // the upper limit is 99, and both breaches are errors.
                                        // Worked: -15 gives 'less than the allowed minimum value
                                        // '-9'', 105 gives 'greater than the allowed maximum value
                                        // '99'', and 40 raises nothing.
                                        case "wp_newweek":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // Lower limit magnitude 9, from the width of 1 noted
                                                    // in the comment.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newweek' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // Upper limit 99. The two rules cannot both fire for
                                                    // one value, because a value below -9 is never above
                                                    // 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newweek' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldmth is held to -9 through 99, and errors are
                                        // logged on either side. Worked: 12 passes, -99 is flagged
                                        // by the lower rule, and 1200 by the upper rule. A null
                                        // month never reaches either comparison.
                                        case "wp_oldmth":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9, so the lower test is against -9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldmth' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99. The decimal read just above is
                                                    // printed in the message if this limit is exceeded.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldmth' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newmth has the same one-digit limits: values below -9
                                        // or above 99 are errors. Worked: -12 fails low, 130 fails
                                        // high, and 6 passes. If both rule types are disabled,
                                        // this case reads nothing at all.
                                        case "wp_newmth":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9 from the one-digit width; the comparison negates
                                                    // it.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newmth' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99 from the exponent of 2. A value of 99 itself is
                                                    // not greater than 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newmth' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldtl uses the one-digit span -9 to 99 with errors.
                                        // Worked: -50 fails the lower rule and 999 fails the upper
                                        // rule. A value 0 is skipped by the zero guard in both
                                        // rules.
                                        case "wp_oldtl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9; the test flags values beneath -9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldtl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99. Because the upper exponent is width
                                                    // + 1, positives get ten times the room of negatives
                                                    // here.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldtl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newtl has the same -9 to 99 limits and reports
                                        // errors. Worked: -25 is reported with minimum '-9', 180
                                        // with maximum '99', and 33 passes both rules.
                                        case "wp_newtl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // Lower limit 9 from the one-digit width, then
                                                    // negated.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newtl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // Upper limit 99, from Math.Pow(10, 2) - 1 converted
                                                    // to decimal.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newtl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldetl is held to -9 through 99 and reports errors.
                                        // Worked: -11 fails the first rule, 101 fails the second,
                                        // and 9 passes. The column is only reached if its earlier
                                        // read in this row did not throw
                                        // InvalidOperationException.
                                        case "wp_oldetl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9, so anything below -9 fails.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldetl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99, so anything above 99 fails.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldetl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newetl repeats the wp_oldetl limits: -9 to 99, with
                                        // errors. Worked: -70 and 170 are each reported once, by
                                        // the lower and the upper rule respectively, while 25
                                        // raises nothing.
                                        case "wp_newetl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9 from the one-digit width.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newetl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99 from the two-digit exponent. Both blocks read
                                                    // the field afresh through GetDecimalSafe.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newetl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldst uses the one-digit limits -9 to 99 with errors.
                                        // Worked: -3 passes, -13 fails low, 140 fails high.
                                        // Failing here also clears dataTypeCheckResult for all
                                        // later messages in the table.
                                        case "wp_oldst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9; the comparison negates it.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldst' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldst' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newst carries the -9 to 99 limits and reports errors.
                                        // Worked: -19 fails the lower rule with '-9', 119 fails
                                        // the upper rule with '99', and 1 passes.
                                        case "wp_newst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9 from the width noted here.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newst' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99 from exponent 2.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newst' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_bsrtpnt is sized to one digit: -9 to 99, with errors.
                                        // Worked: a stored 75 passes, -45 is reported as below
                                        // '-9', and 450 as above '99'.
                                        case "wp_bsrtpnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9, the magnitude of the lower limit.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_bsrtpnt' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99, the upper limit.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_bsrtpnt' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_prevlel uses a nine-digit lower width and a ten-digit
                                        // upper width, and breaches are only warnings, matching
                                        // the 'expected' wording rather than 'allowed'. Worked:
                                        // -1,000,000,000 is reported against -999,999,999,
                                        // 10,000,000,000 against 9,999,999,999, and 123,456
                                        // passes.
                                        case "wp_prevlel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^9 - 1 = 999,999,999. A double holds this
                                                    // exactly, so converting it to decimal loses
                                                    // nothing.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 9) - 1); // 9 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        // Only a warning, but the flag below is still
                                                        // cleared exactly as it is for errors.
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_prevlel' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^10 - 1 = 9,999,999,999, which lies beyond the
                                                    // range of int; decimal holds it exactly.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 10) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_prevlel' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_ossprte has the same wide limits as wp_prevlel,
                                        // logged as warnings: below -999,999,999 or above
                                        // 9,999,999,999. Worked: 5,000,000,000 passes and
                                        // 12,000,000,000 is warned as above the expected maximum.
                                        case "wp_ossprte":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^9 - 1 = 999,999,999, from the nine-digit width.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 9) - 1); // 9 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_ossprte' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^10 - 1 = 9,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 10) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        // A warning, so the message speaks of the 'expected
                                                        // maximum' for the field rather than what it can
                                                        // store.
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_ossprte' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oslthr is sized to four digits, -9999 to 99999, and
                                        // breaches are errors. Worked: 25000 passes because the
                                        // upper exponent is 5, -12000 fails the lower rule, and
                                        // 150000 fails the upper rule.
                                        case "wp_oslthr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999, from the width of 4 noted here.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslthr' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999. This is one more digit than the
                                                    // lower bound allows, which is why 25000 is
                                                    // accepted.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslthr' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_slthr has the same four-digit limits as wp_oslthr,
                                        // -9999 to 99999, with errors. Worked: -10000 fails low,
                                        // 100000 fails high, and 8000 passes.
                                        case "wp_slthr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slthr' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slthr' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oslperc uses the four-digit limits but logs warnings,
                                        // not errors. Worked: -10500 is warned as below -9999,
                                        // 120000 as above 99999, and 17.5 lies inside both limits.
                                        case "wp_oslperc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from 10^4 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        // A warning here, unlike the error logged for
                                                        // wp_oslthr, although both have the same limits.
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslperc' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from 10^5 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslperc' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_slperc carries the -9999 to 99999 limits as warnings.
                                        // Worked: 50 passes, -20000 is warned by the first rule,
                                        // and 200000 by the second.
                                        case "wp_slperc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slperc' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slperc' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oealimt uses an eleven-digit lower width and a
                                        // twelve-digit upper width, with warnings. Worked:
                                        // -100,000,000,000 is warned against -99,999,999,999,
                                        // 1,000,000,000,000 against 999,999,999,999, and 3,000
                                        // passes.
                                        case "wp_oealimt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999. Powers of ten this
                                                    // size are still exact in a double, so the decimal
                                                    // is exact too.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oealimt' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999, the widest limit in
                                                    // this method.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oealimt' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_ealimt has the same limits as wp_oealimt, logged as
                                        // warnings: -99,999,999,999 to 999,999,999,999. Worked:
                                        // 250,000,000,000 passes and -150,000,000,000 is warned as
                                        // below the expected minimum.
                                        case "wp_ealimt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_ealimt' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_ealimt' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oslthr2 is sized to four digits with errors: -9999 to
                                        // 99999. Worked: -9998 passes, -10001 fails low, and
                                        // 100001 fails high.
                                        case "wp_oslthr2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from 10^4 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslthr2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from 10^5 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslthr2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oslper2 shares the four-digit limits but logs
                                        // warnings. Worked: 13.8 passes, -11111 is warned as below
                                        // -9999, and 111111 as above 99999.
                                        case "wp_oslper2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslper2' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslper2' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_slthr2 uses -9999 to 99999, with errors. Worked:
                                        // 42000 passes, and -42000 is reported against minimum
                                        // '-9999'.
                                        case "wp_slthr2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from the width of 4.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slthr2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from the exponent 5.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slthr2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_slper2 has the four-digit limits as warnings. Worked:
                                        // -25000 and 250000 are each warned by one rule, and 2
                                        // passes both.
                                        case "wp_slper2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slper2' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slper2' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_bsrtpt2 goes back to the one-digit sizing, -9 to 99,
                                        // with errors. Worked: -60 fails the lower rule, 600 fails
                                        // the upper rule, and 60 passes.
                                        case "wp_bsrtpt2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_bsrtpt2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_bsrtpt2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_bsrtps is sized to one digit: -9 to 99, with errors.
                                        // Worked: -9.5 is below -9 and fails low, 199 fails high,
                                        // and 4 passes.
                                        case "wp_bsrtps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9 from 10^1 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_bsrtps' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99 from 10^2 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_bsrtps' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_bsrts2 has the one-digit limits -9 to 99 and reports
                                        // errors. Worked: -14 fails low, 114 fails high, and 14
                                        // passes.
                                        case "wp_bsrts2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_bsrts2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_bsrts2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_klimit2 uses four-digit limits as warnings: -9999 to
                                        // 99999. Worked: 45000 passes, -45000 is warned as below
                                        // the expected minimum, and 450000 as above the expected
                                        // maximum.
                                        case "wp_klimit2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_klimit2' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_klimit2' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_limits1 carries the -9999 to 99999 limits as
                                        // warnings. Worked: 9000 passes, -9000 passes, and -90000
                                        // is warned by the first rule.
                                        case "wp_limits1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from the width of 4.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_limits1' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from the exponent 5.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_limits1' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_limits2 mirrors wp_limits1: warnings outside -9999 to
                                        // 99999. Worked: 123456 is warned as above 99999, and
                                        // 12345 passes.
                                        case "wp_limits2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_limits2' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_limits2' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_olvrate is limited to -9999 to 99999 and logs
                                        // warnings. Worked: 0.5 passes, and -10000 is warned as
                                        // below -9999.
                                        case "wp_olvrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from 10^4 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_olvrate' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from 10^5 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_olvrate' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_lvrate has the same four-digit warning limits as
                                        // wp_olvrate. Worked: 100000 is warned by the upper rule,
                                        // and 99 passes.
                                        case "wp_lvrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_lvrate' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_lvrate' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_olvalw uses the eleven- and twelve-digit limits as
                                        // warnings: -99,999,999,999 to 999,999,999,999. Worked:
                                        // 500,000,000,000 passes and 1,500,000,000,000 is warned
                                        // as above the expected maximum.
                                        case "wp_olvalw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_olvalw' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_olvalw' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_lvalw has the same wide warning limits as wp_olvalw.
                                        // Worked: -200,000,000,000 is warned by the first rule,
                                        // and 200,000,000,000 passes.
                                        case "wp_lvalw":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_lvalw' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_lvalw' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_klimit uses four-digit limits as warnings, like
                                        // wp_klimit2: -9999 to 99999. Worked: 30000 passes, and
                                        // 300000 is warned as above 99999.
                                        case "wp_klimit":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from 10^4 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_klimit' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from 10^5 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_klimit' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oplthr is sized to four digits with errors: -9999 to
                                        // 99999. Worked: -19999 fails low, 199999 fails high, and
                                        // 19999 passes.
                                        case "wp_oplthr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oplthr' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oplthr' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oplper has the four-digit limits but logs warnings.
                                        // Worked: -12345 is warned against -9999, and 1234 passes.
                                        case "wp_oplper":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from the width of 4.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oplper' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from exponent 5.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oplper' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_plthr uses -9999 to 99999, with errors. Worked: 75000
                                        // passes, and 750000 is reported against maximum '99999'.
                                        case "wp_plthr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_plthr' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_plthr' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_plper has the four-digit warning limits. Worked:
                                        // -99999 is warned by the first rule, and 99999 passes the
                                        // second.
                                        case "wp_plper":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_plper' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_plper' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oeaer has the eleven- and twelve-digit limits as
                                        // warnings. Worked: 100,000,000,000 passes the upper rule,
                                        // and -100,000,000,000 is warned by the lower one.
                                        case "wp_oeaer":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oeaer' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oeaer' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_eaaer follows wp_oeaer: warnings outside
                                        // -99,999,999,999 to 999,999,999,999. Worked:
                                        // 2,000,000,000,000 is warned as above the expected
                                        // maximum.
                                        case "wp_eaaer":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_eaaer' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_eaaer' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_otrmr1a uses four-digit limits as warnings: -9999 to
                                        // 99999. Worked: 1.25 passes, and -50000 is warned by the
                                        // first rule.
                                        case "wp_otrmr1a":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from 10^4 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_otrmr1a' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from 10^5 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_otrmr1a' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_otrmthr uses the eleven- and twelve-digit warning
                                        // limits. Worked: 99,999,999,999 passes, and
                                        // 9,999,999,999,999 is warned as above the expected
                                        // maximum.
                                        case "wp_otrmthr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_otrmthr' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_otrmthr' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_otstthr has the same wide warning limits as
                                        // wp_otrmthr. Worked: -300,000,000,000 is warned against
                                        // -99,999,999,999.
                                        case "wp_otstthr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_otstthr' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_otstthr' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_trmr1a has the four-digit warning limits -9999 to
                                        // 99999, like wp_otrmr1a. Worked: 100001 is warned as
                                        // above the expected maximum.
                                        case "wp_trmr1a":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_trmr1a' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_trmr1a' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_trmthr uses the eleven- and twelve-digit warning
                                        // limits. Worked: 400,000,000,000 passes, and
                                        // -400,000,000,000 is warned as below the expected
                                        // minimum.
                                        case "wp_trmthr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_trmthr' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_trmthr' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_tstthr mirrors wp_trmthr, with warnings outside
                                        // -99,999,999,999 to 999,999,999,999. Worked:
                                        // 1,000,000,000,001 is warned by the upper rule.
                                        case "wp_tstthr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^11 - 1 = 99,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 11) - 1); // 11 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_tstthr' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^12 - 1 = 999,999,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 12) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_tstthr' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oslthr4 is sized to four digits with errors: -9999 to
                                        // 99999. Worked: 60000 passes, and -60000 is reported with
                                        // minimum '-9999'.
                                        case "wp_oslthr4":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslthr4' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslthr4' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oslper4 has the four-digit limits as warnings.
                                        // Worked: 110000 is warned as above 99999, and 11 passes.
                                        case "wp_oslper4":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslper4' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslper4' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_slthr4 uses -9999 to 99999, with errors. Worked:
                                        // -10000 fails low, and 10000 passes both rules.
                                        case "wp_slthr4":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9999 from 10^4 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slthr4' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99999 from 10^5 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slthr4' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_slper4 carries the four-digit limits as warnings.
                                        // Worked: -20000 is warned by the lower rule, and 20000
                                        // passes.
                                        case "wp_slper4":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^4 - 1 = 9999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 4) - 1); // 4 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slper4' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slper4' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldfust returns to the one-digit sizing, -9 to 99,
                                        // with errors. Worked: -10 fails low, 100 fails high, and
                                        // 1 passes.
                                        case "wp_oldfust":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldfust' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldfust' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newfust has the same one-digit error limits as
                                        // wp_oldfust. Worked: 250 is reported as above the allowed
                                        // maximum '99'.
                                        case "wp_newfust":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newfust' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newfust' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldvdur is held to -9 through 99, with errors.
                                        // Worked: 36 passes, and 365 is reported against maximum
                                        // '99'.
                                        case "wp_oldvdur":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9 from the one-digit width.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldvdur' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99 from exponent 2.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldvdur' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newvdur uses the same -9 to 99 limits and reports
                                        // errors. Worked: -36 fails the lower rule, and 36 passes.
                                        case "wp_newvdur":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newvdur' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newvdur' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldfdur has the one-digit error limits. Worked: 120
                                        // fails the upper rule, and -8 passes the lower one.
                                        case "wp_oldfdur":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldfdur' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldfdur' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newfdur mirrors wp_oldfdur: -9 to 99, with errors.
                                        // Worked: -80 fails low, and 80 passes.
                                        case "wp_newfdur":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9 from 10^1 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newfdur' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99 from 10^2 - 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newfdur' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldzust is held to one-digit limits with errors.
                                        // Worked: 5 passes, -50 fails low, and 500 fails high.
                                        case "wp_oldzust":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldzust' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldzust' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newzust has the same -9 to 99 error limits. Worked:
                                        // 99 is not above 99 and passes, while 101 fails.
                                        case "wp_newzust":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newzust' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newzust' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oldzdur uses the one-digit limits with errors.
                                        // Worked: -90 is reported against '-9', and 90 passes.
                                        case "wp_oldzdur":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 9 from the width of 1.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldzdur' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 99 from the exponent 2.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oldzdur' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_newzdur, the last of the one-digit columns, is held
                                        // to -9 through 99 with errors. Worked: 900 fails the
                                        // upper rule, and -7 passes.
                                        case "wp_newzdur":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^1 - 1 = 9.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 1) - 1); // 1 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newzdur' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^2 - 1 = 99.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 2) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_newzdur' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_slper5 uses a six-digit lower width and a seven-digit
                                        // upper width, logged as warnings. Worked: -1,000,000 is
                                        // warned against -999,999, 10,000,000 against 9,999,999,
                                        // and 5,000,000 passes.
                                        case "wp_slper5":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^6 - 1 = 999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 6) - 1); // 6 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slper5' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^7 - 1 = 9,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 7) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slper5' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_slthr5 uses a five-digit lower width and a six-digit
                                        // upper width, with errors: -99,999 to 999,999. Worked:
                                        // 500,000 passes, and 1,000,000 is reported as above the
                                        // allowed maximum.
                                        case "wp_slthr5":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1); // 5 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slthr5' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^6 - 1 = 999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 6) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_slthr5' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oslper5 has the same six- and seven-digit warning
                                        // limits as wp_slper5. Worked: -2,000,000 is warned as
                                        // below -999,999.
                                        case "wp_oslper5":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^6 - 1 = 999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 6) - 1); // 6 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslper5' value '{0}' is less than the expected minimum value '{1}' for this field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^7 - 1 = 9,999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 7) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslper5' value '{0}' is greater than the expected maximum value '{1}' for this field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // wp_oslthr5 mirrors wp_slthr5, with errors outside
                                        // -99,999 to 999,999. Worked: -100,000 fails the lower
                                        // rule, and 99,999 passes.
                                        case "wp_oslthr5":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNonZeroDecimalMaximumValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^5 - 1 = 99,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 5) - 1); // 5 is the field width
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsLess(fieldKeyPair.Key, -maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslthr5' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, -maxAcceptableValue),
                                                            "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FixedWidthNumberMaxValueCheckingRule))
                                            {
                                                if (!dataReader.IsDBNull(fieldKeyPair.Key))
                                                {
                                                    decimal fieldContentsAsInt = dataReader.GetDecimalSafe(fieldKeyPair.Key);
                                                    // 10^6 - 1 = 999,999.
                                                    decimal maxAcceptableValue = new decimal(Math.Pow(10, 6) - 1);
                                                    if ((fieldContentsAsInt != 0) && dataReader.FieldValueIsGreater(fieldKeyPair.Key, maxAcceptableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("frwmisc", dataReader, string.Format("Field 'frwmisc.wp_oslthr5' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field",
                                                            fieldContentsAsInt, maxAcceptableValue), "id", "Id", dataTypeCheckResult);
                                                        dataTypeCheckResult = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            } // For each field in the post migration set
                        }
                        // Reached both when the rows run out and when a cancel turns the loop
                        // condition false, so the reader is closed either way.
                        dataReader.Close();
                        dataReader = null;
                    }
                    // Closes the 'Invalid values' timer. It runs even when GetDataReader returned
                    // null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwmisc,Summary,Invalid values");
                }

                // Check for duplicate ids
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateColumnValueCheckingRule))
                {
                    // The timer starts whenever the duplicate rule is enabled. The conditions just
                    // below can still leave this timing pair with nothing logged between its start
                    // and end.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.frwmisc,Summary,Duplicates");
                    // Duplicates are not searched for in a pre-migration run, when the table has
                    // no id column, or when the run was cancelled during the row scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columnsInTable.Contains("id"))
                    {
                        // Inform the Health Checker Manager we are testing the contents of a Table
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Get a data reader for the records that have duplicate ids
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM frwmisc GROUP BY id HAVING count(*) > 1", "frwmisc", "");
                        // The query returns one row per repeated id together with its count. An id
                        // stored three times therefore produces a single error, not three.
                        if (dataReader != null)
                        {
                            // Not a progress counter: it decides the last argument passed to
                            // LogTableError.
                            int batchCounter = 0;
                            // This loop does not check ProcessCancelled, so once the query has
                            // started, every duplicate group is reported.
                            while (dataReader.Read())
                            {
                                // GetExpression("id") supplies the duplicated value for the
                                // message. Worked: with duplicates at ids 5 and 9, the first call
                                // passes true and the second passes false.
                                HealthCheckerFeedback.LogTableError("frwmisc", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCounter == 0);
                                // Wraps to zero on reaching 100000, so the 100001st duplicate
                                // group is again passed true.
                                if (++batchCounter == 100000) batchCounter = 0;
                            }
                            // Closed inside the null check, so only a reader that was actually
                            // returned is closed.
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // Ends the 'Duplicates' timer, whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.frwmisc,Summary,Duplicates");
                }
            }

            // Stop the Table phase
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
