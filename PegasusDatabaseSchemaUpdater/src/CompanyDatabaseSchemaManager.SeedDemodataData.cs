/*
 * Seeds a company database with demo data by running 373 SQL scripts in a fixed sequence, one per
 * short step name, each found by a dotted resource name ending in '_Company_Demodata.sql'.
 * SeedDemodataData first reports a major progress step, then walks the step names at indices 0 to
 * 372, and finally reports 'Completed' at index 373. In preview mode a step only reports its name
 * and index; otherwise RunSqlScript executes the script through the one SqlCommand shared by every
 * step. Every step is joined to a single success flag with &&, so the first false result skips all
 * later steps and the method returns false.
 */
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.IO.Compression;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;

namespace Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels
{
    public partial class CompanyDatabaseSchemaManager : ICompanyDatabaseSchemaManager, ICoreDatabaseSchemaManager
    {
        // Private Methods

        private bool SeedDemodataData(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            // Running outcome of the whole seed. After the next assignment, every step only
            // combines into it with &&, so once it turns false it stays false.
            bool success = true;

            // Passes 373 as the total, which matches the scripts numbered 0 to 372. Its return
            // value replaces the initial true, so a false here short-circuits every later step and
            // the method returns false without running any script.
            success = ReportMajorProgress("Seeding demodata", 8, 373, result);

            // Every step follows this pattern. In preview, ReportMinorProgress gets the step name
            // and index and the database is not touched. Otherwise RunSqlScript gets the same name
            // and index, the shared command, the result object, and a resource name built from the
            // common prefix plus the name and '_Company_Demodata.sql', with the same trailing
            // arguments on every call. 'aalog' is index 0, script 1 of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("aalog", 0, result);
            else
                success = success && RunSqlScript(command, "aalog", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.aalog_Company_Demodata.sql", result, false, null, true, 300);

            // Script 2 of 373; the resource name it passes is the shared dotted prefix plus
            // 'abatch_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("abatch", 1, result);
            else
                success = success && RunSqlScript(command, "abatch", 1, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.abatch_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 2 earlier steps returned true; in preview,
            // index 2 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("abbal", 2, result);
            else
                success = success && RunSqlScript(command, "abbal", 2, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.abbal_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'abfunc' skips the 369 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("abfunc", 3, result);
            else
                success = success && RunSqlScript(command, "abfunc", 3, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.abfunc_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 4 for 'abprms', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("abprms", 4, result);
            else
                success = success && RunSqlScript(command, "abprms", 4, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.abprms_Company_Demodata.sql", result, false, null, true, 300);

            // 'absoft' is script 6 of 373; if it succeeds, 367 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("absoft", 5, result);
            else
                success = success && RunSqlScript(command, "absoft", 5, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.absoft_Company_Demodata.sql", result, false, null, true, 300);

            // Script 7 of 373; the resource name it passes is the shared dotted prefix plus
            // 'accode_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("accode", 6, result);
            else
                success = success && RunSqlScript(command, "accode", 6, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.accode_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 7 earlier steps returned true; in preview,
            // index 7 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("admap", 7, result);
            else
                success = success && RunSqlScript(command, "admap", 7, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.admap_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'adpout' skips the 364 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("adpout", 8, result);
            else
                success = success && RunSqlScript(command, "adpout", 8, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.adpout_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 9 for 'aentry', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("aentry", 9, result);
            else
                success = success && RunSqlScript(command, "aentry", 9, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.aentry_Company_Demodata.sql", result, false, null, true, 300);

            // 'ahknam' is script 11 of 373; if it succeeds, 362 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("ahknam", 10, result);
            else
                success = success && RunSqlScript(command, "ahknam", 10, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ahknam_Company_Demodata.sql", result, false, null, true, 300);

            // Script 12 of 373; the resource name it passes is the shared dotted prefix plus
            // 'ahpout_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("ahpout", 11, result);
            else
                success = success && RunSqlScript(command, "ahpout", 11, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ahpout_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 12 earlier steps returned true; in preview,
            // index 12 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("anoml", 12, result);
            else
                success = success && RunSqlScript(command, "anoml", 12, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.anoml_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'aparm' skips the 359 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("aparm", 13, result);
            else
                success = success && RunSqlScript(command, "aparm", 13, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.aparm_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 14 for 'apname', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("apname", 14, result);
            else
                success = success && RunSqlScript(command, "apname", 14, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.apname_Company_Demodata.sql", result, false, null, true, 300);

            // 'arhead' is script 16 of 373; if it succeeds, 357 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("arhead", 15, result);
            else
                success = success && RunSqlScript(command, "arhead", 15, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.arhead_Company_Demodata.sql", result, false, null, true, 300);

            // Script 17 of 373; the resource name it passes is the shared dotted prefix plus
            // 'arline_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("arline", 16, result);
            else
                success = success && RunSqlScript(command, "arline", 16, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.arline_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 17 earlier steps returned true; in preview,
            // index 17 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("ascrln", 17, result);
            else
                success = success && RunSqlScript(command, "ascrln", 17, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ascrln_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'ascrpt' skips the 354 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("ascrpt", 18, result);
            else
                success = success && RunSqlScript(command, "ascrpt", 18, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ascrpt_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 19 for 'astat', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("astat", 19, result);
            else
                success = success && RunSqlScript(command, "astat", 19, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.astat_Company_Demodata.sql", result, false, null, true, 300);

            // 'atran' is script 21 of 373; if it succeeds, 352 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("atran", 20, result);
            else
                success = success && RunSqlScript(command, "atran", 20, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.atran_Company_Demodata.sql", result, false, null, true, 300);

            // Script 22 of 373; the resource name it passes is the shared dotted prefix plus
            // 'atype_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("atype", 21, result);
            else
                success = success && RunSqlScript(command, "atype", 21, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.atype_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 22 earlier steps returned true; in preview,
            // index 22 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("audlog", 22, result);
            else
                success = success && RunSqlScript(command, "audlog", 22, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.audlog_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'bacsseq' skips the 349 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("bacsseq", 23, result);
            else
                success = success && RunSqlScript(command, "bacsseq", 23, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.bacsseq_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 24 for 'cbatch', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("cbatch", 24, result);
            else
                success = success && RunSqlScript(command, "cbatch", 24, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cbatch_Company_Demodata.sql", result, false, null, true, 300);

            // 'cbatse' is script 26 of 373; if it succeeds, 347 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("cbatse", 25, result);
            else
                success = success && RunSqlScript(command, "cbatse", 25, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cbatse_Company_Demodata.sql", result, false, null, true, 300);

            // Script 27 of 373; the resource name it passes is the shared dotted prefix plus
            // 'ccarr_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("ccarr", 26, result);
            else
                success = success && RunSqlScript(command, "ccarr", 26, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ccarr_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 27 earlier steps returned true; in preview,
            // index 27 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("ccatg", 27, result);
            else
                success = success && RunSqlScript(command, "ccatg", 27, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ccatg_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'cdetl' skips the 344 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("cdetl", 28, result);
            else
                success = success && RunSqlScript(command, "cdetl", 28, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cdetl_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 29 for 'cdisc', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("cdisc", 29, result);
            else
                success = success && RunSqlScript(command, "cdisc", 29, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cdisc_Company_Demodata.sql", result, false, null, true, 300);

            // 'cfact' is script 31 of 373; if it succeeds, 342 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("cfact", 30, result);
            else
                success = success && RunSqlScript(command, "cfact", 30, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cfact_Company_Demodata.sql", result, false, null, true, 300);

            // Script 32 of 373; the resource name it passes is the shared dotted prefix plus
            // 'cghead_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("cghead", 31, result);
            else
                success = success && RunSqlScript(command, "cghead", 31, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cghead_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 32 earlier steps returned true; in preview,
            // index 32 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("cgline", 32, result);
            else
                success = success && RunSqlScript(command, "cgline", 32, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cgline_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'chead' skips the 339 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("chead", 33, result);
            else
                success = success && RunSqlScript(command, "chead", 33, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.chead_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 34 for 'chval', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("chval", 34, result);
            else
                success = success && RunSqlScript(command, "chval", 34, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.chval_Company_Demodata.sql", result, false, null, true, 300);

            // 'cline' is script 36 of 373; if it succeeds, 337 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("cline", 35, result);
            else
                success = success && RunSqlScript(command, "cline", 35, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cline_Company_Demodata.sql", result, false, null, true, 300);

            // Script 37 of 373; the resource name it passes is the shared dotted prefix plus
            // 'clist_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("clist", 36, result);
            else
                success = success && RunSqlScript(command, "clist", 36, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.clist_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 37 earlier steps returned true; in preview,
            // index 37 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("clndcg", 37, result);
            else
                success = success && RunSqlScript(command, "clndcg", 37, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.clndcg_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'clndct' skips the 334 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("clndct", 38, result);
            else
                success = success && RunSqlScript(command, "clndct", 38, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.clndct_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 39 for 'cmatch', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("cmatch", 39, result);
            else
                success = success && RunSqlScript(command, "cmatch", 39, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cmatch_Company_Demodata.sql", result, false, null, true, 300);

            // 'cname' is script 41 of 373; if it succeeds, 332 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("cname", 40, result);
            else
                success = success && RunSqlScript(command, "cname", 40, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cname_Company_Demodata.sql", result, false, null, true, 300);

            // Script 42 of 373; the resource name it passes is the shared dotted prefix plus
            // 'cnoml_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("cnoml", 41, result);
            else
                success = success && RunSqlScript(command, "cnoml", 41, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cnoml_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 42 earlier steps returned true; in preview,
            // index 42 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("cnxtra", 42, result);
            else
                success = success && RunSqlScript(command, "cnxtra", 42, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cnxtra_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'cparm' skips the 329 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("cparm", 43, result);
            else
                success = success && RunSqlScript(command, "cparm", 43, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cparm_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 44 for 'crhead', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("crhead", 44, result);
            else
                success = success && RunSqlScript(command, "crhead", 44, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.crhead_Company_Demodata.sql", result, false, null, true, 300);

            // 'crline' is script 46 of 373; if it succeeds, 327 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("crline", 45, result);
            else
                success = success && RunSqlScript(command, "crline", 45, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.crline_Company_Demodata.sql", result, false, null, true, 300);

            // Script 47 of 373; the resource name it passes is the shared dotted prefix plus
            // 'cserno_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("cserno", 46, result);
            else
                success = success && RunSqlScript(command, "cserno", 46, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cserno_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 47 earlier steps returned true; in preview,
            // index 47 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("csplit", 47, result);
            else
                success = success && RunSqlScript(command, "csplit", 47, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.csplit_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'cstruc' skips the 324 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("cstruc", 48, result);
            else
                success = success && RunSqlScript(command, "cstruc", 48, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cstruc_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 49 for 'cstwh', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("cstwh", 49, result);
            else
                success = success && RunSqlScript(command, "cstwh", 49, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cstwh_Company_Demodata.sql", result, false, null, true, 300);

            // 'ctakepr' is script 51 of 373; if it succeeds, 322 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("ctakepr", 50, result);
            else
                success = success && RunSqlScript(command, "ctakepr", 50, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ctakepr_Company_Demodata.sql", result, false, null, true, 300);

            // Script 52 of 373; the resource name it passes is the shared dotted prefix plus
            // 'ctitem_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("ctitem", 51, result);
            else
                success = success && RunSqlScript(command, "ctitem", 51, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ctitem_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 52 earlier steps returned true; in preview,
            // index 52 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("ctrack", 52, result);
            else
                success = success && RunSqlScript(command, "ctrack", 52, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ctrack_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'ctran' skips the 319 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("ctran", 53, result);
            else
                success = success && RunSqlScript(command, "ctran", 53, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ctran_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 54 for 'ctxtra', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("ctxtra", 54, result);
            else
                success = success && RunSqlScript(command, "ctxtra", 54, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ctxtra_Company_Demodata.sql", result, false, null, true, 300);

            // 'cview' is script 56 of 373; if it succeeds, 317 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("cview", 55, result);
            else
                success = success && RunSqlScript(command, "cview", 55, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cview_Company_Demodata.sql", result, false, null, true, 300);

            // Script 57 of 373; the resource name it passes is the shared dotted prefix plus
            // 'cware_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("cware", 56, result);
            else
                success = success && RunSqlScript(command, "cware", 56, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cware_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 57 earlier steps returned true; in preview,
            // index 57 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("cwcat", 57, result);
            else
                success = success && RunSqlScript(command, "cwcat", 57, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.cwcat_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dauth' skips the 314 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dauth", 58, result);
            else
                success = success && RunSqlScript(command, "dauth", 58, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dauth_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 59 for 'ddept', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("ddept", 59, result);
            else
                success = success && RunSqlScript(command, "ddept", 59, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ddept_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmactcont' is script 61 of 373; if it succeeds, 312 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmactcont", 60, result);
            else
                success = success && RunSqlScript(command, "dmactcont", 60, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmactcont_Company_Demodata.sql", result, false, null, true, 300);

            // Script 62 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmactiv_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmactiv", 61, result);
            else
                success = success && RunSqlScript(command, "dmactiv", 61, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmactiv_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 62 earlier steps returned true; in preview,
            // index 62 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmactres", 62, result);
            else
                success = success && RunSqlScript(command, "dmactres", 62, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmactres_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmacttype' skips the 309 later scripts and the 'Completed'
            // report, so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmacttype", 63, result);
            else
                success = success && RunSqlScript(command, "dmacttype", 63, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmacttype_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 64 for 'dmaddr', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmaddr", 64, result);
            else
                success = success && RunSqlScript(command, "dmaddr", 64, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmaddr_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmcallxs' is script 66 of 373; if it succeeds, 307 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcallxs", 65, result);
            else
                success = success && RunSqlScript(command, "dmcallxs", 65, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcallxs_Company_Demodata.sql", result, false, null, true, 300);

            // Script 67 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmcbal_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcbal", 66, result);
            else
                success = success && RunSqlScript(command, "dmcbal", 66, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcbal_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 67 earlier steps returned true; in preview,
            // index 67 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmchanges", 67, result);
            else
                success = success && RunSqlScript(command, "dmchanges", 67, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmchanges_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmchglog' skips the 304 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmchglog", 68, result);
            else
                success = success && RunSqlScript(command, "dmchglog", 68, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmchglog_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 69 for 'dmcmpet', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcmpet", 69, result);
            else
                success = success && RunSqlScript(command, "dmcmpet", 69, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcmpet_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmcname' is script 71 of 373; if it succeeds, 302 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcname", 70, result);
            else
                success = success && RunSqlScript(command, "dmcname", 70, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcname_Company_Demodata.sql", result, false, null, true, 300);

            // Script 72 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmcomp_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcomp", 71, result);
            else
                success = success && RunSqlScript(command, "dmcomp", 71, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcomp_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 72 earlier steps returned true; in preview,
            // index 72 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcont", 72, result);
            else
                success = success && RunSqlScript(command, "dmcont", 72, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcont_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmcontfld' skips the 299 later scripts and the 'Completed'
            // report, so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcontfld", 73, result);
            else
                success = success && RunSqlScript(command, "dmcontfld", 73, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcontfld_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 74 for 'dmcontgrp', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcontgrp", 74, result);
            else
                success = success && RunSqlScript(command, "dmcontgrp", 74, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcontgrp_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmcontprps' is script 76 of 373; if it succeeds, 297 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcontprps", 75, result);
            else
                success = success && RunSqlScript(command, "dmcontprps", 75, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcontprps_Company_Demodata.sql", result, false, null, true, 300);

            // Script 77 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmcrmconf_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcrmconf", 76, result);
            else
                success = success && RunSqlScript(command, "dmcrmconf", 76, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcrmconf_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 77 earlier steps returned true; in preview,
            // index 77 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmcview", 77, result);
            else
                success = success && RunSqlScript(command, "dmcview", 77, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmcview_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmdept' skips the 294 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmdept", 78, result);
            else
                success = success && RunSqlScript(command, "dmdept", 78, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmdept_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 79 for 'dmdocket', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmdocket", 79, result);
            else
                success = success && RunSqlScript(command, "dmdocket", 79, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmdocket_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmengarea' is script 81 of 373; if it succeeds, 292 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmengarea", 80, result);
            else
                success = success && RunSqlScript(command, "dmengarea", 80, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmengarea_Company_Demodata.sql", result, false, null, true, 300);

            // Script 82 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmengskill_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmengskill", 81, result);
            else
                success = success && RunSqlScript(command, "dmengskill", 81, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmengskill_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 82 earlier steps returned true; in preview,
            // index 82 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmengteam", 82, result);
            else
                success = success && RunSqlScript(command, "dmengteam", 82, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmengteam_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmeqskill' skips the 289 later scripts and the 'Completed'
            // report, so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmeqskill", 83, result);
            else
                success = success && RunSqlScript(command, "dmeqskill", 83, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmeqskill_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 84 for 'dmeqtype', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmeqtype", 84, result);
            else
                success = success && RunSqlScript(command, "dmeqtype", 84, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmeqtype_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmereg' is script 86 of 373; if it succeeds, 287 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmereg", 85, result);
            else
                success = success && RunSqlScript(command, "dmereg", 85, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmereg_Company_Demodata.sql", result, false, null, true, 300);

            // Script 87 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmestruc_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmestruc", 86, result);
            else
                success = success && RunSqlScript(command, "dmestruc", 86, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmestruc_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 87 earlier steps returned true; in preview,
            // index 87 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmfaults", 87, result);
            else
                success = success && RunSqlScript(command, "dmfaults", 87, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmfaults_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmgroup' skips the 284 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmgroup", 88, result);
            else
                success = success && RunSqlScript(command, "dmgroup", 88, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmgroup_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 89 for 'dmhead', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmhead", 89, result);
            else
                success = success && RunSqlScript(command, "dmhead", 89, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmhead_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmhelp' is script 91 of 373; if it succeeds, 282 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmhelp", 90, result);
            else
                success = success && RunSqlScript(command, "dmhelp", 90, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmhelp_Company_Demodata.sql", result, false, null, true, 300);

            // Script 92 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmhelpeq_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmhelpeq", 91, result);
            else
                success = success && RunSqlScript(command, "dmhelpeq", 91, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmhelpeq_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 92 earlier steps returned true; in preview,
            // index 92 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmhewpr", 92, result);
            else
                success = success && RunSqlScript(command, "dmhewpr", 92, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmhewpr_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmhighkeys' skips the 279 later scripts and the 'Completed'
            // report, so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmhighkeys", 93, result);
            else
                success = success && RunSqlScript(command, "dmhighkeys", 93, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmhighkeys_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 94 for 'dmid', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmid", 94, result);
            else
                success = success && RunSqlScript(command, "dmid", 94, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmid_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmimplock' is script 96 of 373; if it succeeds, 277 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmimplock", 95, result);
            else
                success = success && RunSqlScript(command, "dmimplock", 95, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmimplock_Company_Demodata.sql", result, false, null, true, 300);

            // Script 97 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmindcat_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmindcat", 96, result);
            else
                success = success && RunSqlScript(command, "dmindcat", 96, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmindcat_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 97 earlier steps returned true; in preview,
            // index 97 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dminvcod", 97, result);
            else
                success = success && RunSqlScript(command, "dminvcod", 97, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dminvcod_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmjobt' skips the 274 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmjobt", 98, result);
            else
                success = success && RunSqlScript(command, "dmjobt", 98, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmjobt_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 99 for 'dmkeymap', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmkeymap", 99, result);
            else
                success = success && RunSqlScript(command, "dmkeymap", 99, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmkeymap_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmknowl' is script 101 of 373; if it succeeds, 272 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmknowl", 100, result);
            else
                success = success && RunSqlScript(command, "dmknowl", 100, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmknowl_Company_Demodata.sql", result, false, null, true, 300);

            // Script 102 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmlaptopcf_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmlaptopcf", 101, result);
            else
                success = success && RunSqlScript(command, "dmlaptopcf", 101, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmlaptopcf_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 102 earlier steps returned true; in preview,
            // index 102 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmline", 102, result);
            else
                success = success && RunSqlScript(command, "dmline", 102, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmline_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmlocgrp' skips the 269 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmlocgrp", 103, result);
            else
                success = success && RunSqlScript(command, "dmlocgrp", 103, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmlocgrp_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 104 for 'dmnotes', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmnotes", 104, result);
            else
                success = success && RunSqlScript(command, "dmnotes", 104, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmnotes_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmothcat' is script 106 of 373; if it succeeds, 267 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmothcat", 105, result);
            else
                success = success && RunSqlScript(command, "dmothcat", 105, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmothcat_Company_Demodata.sql", result, false, null, true, 300);

            // Script 107 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmoview_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmoview", 106, result);
            else
                success = success && RunSqlScript(command, "dmoview", 106, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmoview_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 107 earlier steps returned true; in preview,
            // index 107 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmperitem", 107, result);
            else
                success = success && RunSqlScript(command, "dmperitem", 107, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmperitem_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmphase' skips the 264 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmphase", 108, result);
            else
                success = success && RunSqlScript(command, "dmphase", 108, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmphase_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 109 for 'dmphasedet', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmphasedet", 109, result);
            else
                success = success && RunSqlScript(command, "dmphasedet", 109, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmphasedet_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmphasetpl' is script 111 of 373; if it succeeds, 262 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmphasetpl", 110, result);
            else
                success = success && RunSqlScript(command, "dmphasetpl", 110, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmphasetpl_Company_Demodata.sql", result, false, null, true, 300);

            // Script 112 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmpriorty_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmpriorty", 111, result);
            else
                success = success && RunSqlScript(command, "dmpriorty", 111, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmpriorty_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 112 earlier steps returned true; in preview,
            // index 112 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmprocprps", 112, result);
            else
                success = success && RunSqlScript(command, "dmprocprps", 112, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmprocprps_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmprodtype' skips the 259 later scripts and the 'Completed'
            // report, so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmprodtype", 113, result);
            else
                success = success && RunSqlScript(command, "dmprodtype", 113, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmprodtype_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 114 for 'dmreff', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmreff", 114, result);
            else
                success = success && RunSqlScript(command, "dmreff", 114, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmreff_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmremlog' is script 116 of 373; if it succeeds, 257 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmremlog", 115, result);
            else
                success = success && RunSqlScript(command, "dmremlog", 115, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmremlog_Company_Demodata.sql", result, false, null, true, 300);

            // Script 117 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmrlaptop_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmrlaptop", 116, result);
            else
                success = success && RunSqlScript(command, "dmrlaptop", 116, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmrlaptop_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 117 earlier steps returned true; in preview,
            // index 117 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmrsset", 117, result);
            else
                success = success && RunSqlScript(command, "dmrsset", 117, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmrsset_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmsamp' skips the 254 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmsamp", 118, result);
            else
                success = success && RunSqlScript(command, "dmsamp", 118, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmsamp_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 119 for 'dmsarea', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmsarea", 119, result);
            else
                success = success && RunSqlScript(command, "dmsarea", 119, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmsarea_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmschset' is script 121 of 373; if it succeeds, 252 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmschset", 120, result);
            else
                success = success && RunSqlScript(command, "dmschset", 120, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmschset_Company_Demodata.sql", result, false, null, true, 300);

            // Script 122 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmserv_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmserv", 121, result);
            else
                success = success && RunSqlScript(command, "dmserv", 121, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmserv_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 122 earlier steps returned true; in preview,
            // index 122 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmservitem", 122, result);
            else
                success = success && RunSqlScript(command, "dmservitem", 122, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmservitem_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmservper' skips the 249 later scripts and the 'Completed'
            // report, so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmservper", 123, result);
            else
                success = success && RunSqlScript(command, "dmservper", 123, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmservper_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 124 for 'dmservtype', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmservtype", 124, result);
            else
                success = success && RunSqlScript(command, "dmservtype", 124, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmservtype_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmsession' is script 126 of 373; if it succeeds, 247 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmsession", 125, result);
            else
                success = success && RunSqlScript(command, "dmsession", 125, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmsession_Company_Demodata.sql", result, false, null, true, 300);

            // Script 127 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmsgroup_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmsgroup", 126, result);
            else
                success = success && RunSqlScript(command, "dmsgroup", 126, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmsgroup_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 127 earlier steps returned true; in preview,
            // index 127 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmskills", 127, result);
            else
                success = success && RunSqlScript(command, "dmskills", 127, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmskills_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmslaprof' skips the 244 later scripts and the 'Completed'
            // report, so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmslaprof", 128, result);
            else
                success = success && RunSqlScript(command, "dmslaprof", 128, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmslaprof_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 129 for 'dmspeccnd', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmspeccnd", 129, result);
            else
                success = success && RunSqlScript(command, "dmspeccnd", 129, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmspeccnd_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmsproj' is script 131 of 373; if it succeeds, 242 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmsproj", 130, result);
            else
                success = success && RunSqlScript(command, "dmsproj", 130, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmsproj_Company_Demodata.sql", result, false, null, true, 300);

            // Script 132 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmsreason_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmsreason", 131, result);
            else
                success = success && RunSqlScript(command, "dmsreason", 131, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmsreason_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 132 earlier steps returned true; in preview,
            // index 132 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmsrvpo", 132, result);
            else
                success = success && RunSqlScript(command, "dmsrvpo", 132, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmsrvpo_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmsstage' skips the 239 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmsstage", 133, result);
            else
                success = success && RunSqlScript(command, "dmsstage", 133, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmsstage_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 134 for 'dmstrn', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmstrn", 134, result);
            else
                success = success && RunSqlScript(command, "dmstrn", 134, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmstrn_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmstype' is script 136 of 373; if it succeeds, 237 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmstype", 135, result);
            else
                success = success && RunSqlScript(command, "dmstype", 135, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmstype_Company_Demodata.sql", result, false, null, true, 300);

            // Script 137 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dmteams_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmteams", 136, result);
            else
                success = success && RunSqlScript(command, "dmteams", 136, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmteams_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 137 earlier steps returned true; in preview,
            // index 137 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dmtemplate", 137, result);
            else
                success = success && RunSqlScript(command, "dmtemplate", 137, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmtemplate_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dmtran' skips the 234 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dmtran", 138, result);
            else
                success = success && RunSqlScript(command, "dmtran", 138, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmtran_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 139 for 'dmuserpref', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("dmuserpref", 139, result);
            else
                success = success && RunSqlScript(command, "dmuserpref", 139, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmuserpref_Company_Demodata.sql", result, false, null, true, 300);

            // 'dmxsory' is script 141 of 373; if it succeeds, 232 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dmxsory", 140, result);
            else
                success = success && RunSqlScript(command, "dmxsory", 140, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dmxsory_Company_Demodata.sql", result, false, null, true, 300);

            // Script 142 of 373; the resource name it passes is the shared dotted prefix plus
            // 'dname_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("dname", 141, result);
            else
                success = success && RunSqlScript(command, "dname", 141, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dname_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 142 earlier steps returned true; in preview,
            // index 142 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("dodoc", 142, result);
            else
                success = success && RunSqlScript(command, "dodoc", 142, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dodoc_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dohead' skips the 229 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dohead", 143, result);
            else
                success = success && RunSqlScript(command, "dohead", 143, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dohead_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 144 for 'doline', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("doline", 144, result);
            else
                success = success && RunSqlScript(command, "doline", 144, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.doline_Company_Demodata.sql", result, false, null, true, 300);

            // 'dparm' is script 146 of 373; if it succeeds, 227 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("dparm", 145, result);
            else
                success = success && RunSqlScript(command, "dparm", 145, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dparm_Company_Demodata.sql", result, false, null, true, 300);

            // Script 147 of 373; the resource name it passes is the shared dotted prefix plus
            // 'drhead_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("drhead", 146, result);
            else
                success = success && RunSqlScript(command, "drhead", 146, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.drhead_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 147 earlier steps returned true; in preview,
            // index 147 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("drline", 147, result);
            else
                success = success && RunSqlScript(command, "drline", 147, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.drline_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'dsprod' skips the 224 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("dsprod", 148, result);
            else
                success = success && RunSqlScript(command, "dsprod", 148, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.dsprod_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 149 for 'fasset', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("fasset", 149, result);
            else
                success = success && RunSqlScript(command, "fasset", 149, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fasset_Company_Demodata.sql", result, false, null, true, 300);

            // 'fassex' is script 151 of 373; if it succeeds, 222 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("fassex", 150, result);
            else
                success = success && RunSqlScript(command, "fassex", 150, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fassex_Company_Demodata.sql", result, false, null, true, 300);

            // Script 152 of 373; the resource name it passes is the shared dotted prefix plus
            // 'fasslc_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("fasslc", 151, result);
            else
                success = success && RunSqlScript(command, "fasslc", 151, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fasslc_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 152 earlier steps returned true; in preview,
            // index 152 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("fcatg", 152, result);
            else
                success = success && RunSqlScript(command, "fcatg", 152, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fcatg_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'fcfdta' skips the 219 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("fcfdta", 153, result);
            else
                success = success && RunSqlScript(command, "fcfdta", 153, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fcfdta_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 154 for 'fgroup', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("fgroup", 154, result);
            else
                success = success && RunSqlScript(command, "fgroup", 154, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fgroup_Company_Demodata.sql", result, false, null, true, 300);

            // 'fgrpcf' is script 156 of 373; if it succeeds, 217 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("fgrpcf", 155, result);
            else
                success = success && RunSqlScript(command, "fgrpcf", 155, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fgrpcf_Company_Demodata.sql", result, false, null, true, 300);

            // Script 157 of 373; the resource name it passes is the shared dotted prefix plus
            // 'finsr_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("finsr", 156, result);
            else
                success = success && RunSqlScript(command, "finsr", 156, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.finsr_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 157 earlier steps returned true; in preview,
            // index 157 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("floc", 157, result);
            else
                success = success && RunSqlScript(command, "floc", 157, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.floc_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'fnoml' skips the 214 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("fnoml", 158, result);
            else
                success = success && RunSqlScript(command, "fnoml", 158, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fnoml_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 159 for 'fparm', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("fparm", 159, result);
            else
                success = success && RunSqlScript(command, "fparm", 159, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.fparm_Company_Demodata.sql", result, false, null, true, 300);

            // 'ftran' is script 161 of 373; if it succeeds, 212 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("ftran", 160, result);
            else
                success = success && RunSqlScript(command, "ftran", 160, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ftran_Company_Demodata.sql", result, false, null, true, 300);

            // Script 162 of 373; the resource name it passes is the shared dotted prefix plus
            // 'ftrex_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("ftrex", 161, result);
            else
                success = success && RunSqlScript(command, "ftrex", 161, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ftrex_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 162 earlier steps returned true; in preview,
            // index 162 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("habtrn", 162, result);
            else
                success = success && RunSqlScript(command, "habtrn", 162, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.habtrn_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'hbenft' skips the 209 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("hbenft", 163, result);
            else
                success = success && RunSqlScript(command, "hbenft", 163, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hbenft_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 164 for 'hbhols', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("hbhols", 164, result);
            else
                success = success && RunSqlScript(command, "hbhols", 164, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hbhols_Company_Demodata.sql", result, false, null, true, 300);

            // 'hdiscp' is script 166 of 373; if it succeeds, 207 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("hdiscp", 165, result);
            else
                success = success && RunSqlScript(command, "hdiscp", 165, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hdiscp_Company_Demodata.sql", result, false, null, true, 300);

            // Script 167 of 373; the resource name it passes is the shared dotted prefix plus
            // 'hdttrn_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("hdttrn", 166, result);
            else
                success = success && RunSqlScript(command, "hdttrn", 166, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hdttrn_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 167 earlier steps returned true; in preview,
            // index 167 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("hethnc", 167, result);
            else
                success = success && RunSqlScript(command, "hethnc", 167, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hethnc_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'hewpr' skips the 204 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("hewpr", 168, result);
            else
                success = success && RunSqlScript(command, "hewpr", 168, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hewpr_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 169 for 'hjhtrn', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("hjhtrn", 169, result);
            else
                success = success && RunSqlScript(command, "hjhtrn", 169, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hjhtrn_Company_Demodata.sql", result, false, null, true, 300);

            // 'hjobs' is script 171 of 373; if it succeeds, 202 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("hjobs", 170, result);
            else
                success = success && RunSqlScript(command, "hjobs", 170, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hjobs_Company_Demodata.sql", result, false, null, true, 300);

            // Script 172 of 373; the resource name it passes is the shared dotted prefix plus
            // 'hmarrd_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("hmarrd", 171, result);
            else
                success = success && RunSqlScript(command, "hmarrd", 171, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hmarrd_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 172 earlier steps returned true; in preview,
            // index 172 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("hname", 172, result);
            else
                success = success && RunSqlScript(command, "hname", 172, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hname_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'hpanal' skips the 199 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("hpanal", 173, result);
            else
                success = success && RunSqlScript(command, "hpanal", 173, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hpanal_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 174 for 'hparm', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("hparm", 174, result);
            else
                success = success && RunSqlScript(command, "hparm", 174, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hparm_Company_Demodata.sql", result, false, null, true, 300);

            // 'hpparm' is script 176 of 373; if it succeeds, 197 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("hpparm", 175, result);
            else
                success = success && RunSqlScript(command, "hpparm", 175, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hpparm_Company_Demodata.sql", result, false, null, true, 300);

            // Script 177 of 373; the resource name it passes is the shared dotted prefix plus
            // 'hrparm_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("hrparm", 176, result);
            else
                success = success && RunSqlScript(command, "hrparm", 176, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hrparm_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 177 earlier steps returned true; in preview,
            // index 177 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("hsanal", 177, result);
            else
                success = success && RunSqlScript(command, "hsanal", 177, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hsanal_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'hsltrn' skips the 194 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("hsltrn", 178, result);
            else
                success = success && RunSqlScript(command, "hsltrn", 178, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hsltrn_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 179 for 'hsreas', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("hsreas", 179, result);
            else
                success = success && RunSqlScript(command, "hsreas", 179, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hsreas_Company_Demodata.sql", result, false, null, true, 300);

            // 'htrain' is script 181 of 373; if it succeeds, 192 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("htrain", 180, result);
            else
                success = success && RunSqlScript(command, "htrain", 180, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.htrain_Company_Demodata.sql", result, false, null, true, 300);

            // Script 182 of 373; the resource name it passes is the shared dotted prefix plus
            // 'htrtrn_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("htrtrn", 181, result);
            else
                success = success && RunSqlScript(command, "htrtrn", 181, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.htrtrn_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 182 earlier steps returned true; in preview,
            // index 182 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("hwkpat", 182, result);
            else
                success = success && RunSqlScript(command, "hwkpat", 182, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hwkpat_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'hwpatd' skips the 189 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("hwpatd", 183, result);
            else
                success = success && RunSqlScript(command, "hwpatd", 183, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.hwpatd_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 184 for 'ialloc', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("ialloc", 184, result);
            else
                success = success && RunSqlScript(command, "ialloc", 184, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ialloc_Company_Demodata.sql", result, false, null, true, 300);

            // 'idtab' is script 186 of 373; if it succeeds, 187 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("idtab", 185, result);
            else
                success = success && RunSqlScript(command, "idtab", 185, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.idtab_Company_Demodata.sql", result, false, null, true, 300);

            // Script 187 of 373; the resource name it passes is the shared dotted prefix plus
            // 'ihead_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("ihead", 186, result);
            else
                success = success && RunSqlScript(command, "ihead", 186, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ihead_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 187 earlier steps returned true; in preview,
            // index 187 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("iparm", 187, result);
            else
                success = success && RunSqlScript(command, "iparm", 187, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.iparm_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'itran' skips the 184 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("itran", 188, result);
            else
                success = success && RunSqlScript(command, "itran", 188, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.itran_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 189 for 'iwxhead', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("iwxhead", 189, result);
            else
                success = success && RunSqlScript(command, "iwxhead", 189, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.iwxhead_Company_Demodata.sql", result, false, null, true, 300);

            // 'iwxtran' is script 191 of 373; if it succeeds, 182 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("iwxtran", 190, result);
            else
                success = success && RunSqlScript(command, "iwxtran", 190, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.iwxtran_Company_Demodata.sql", result, false, null, true, 300);

            // Script 192 of 373; the resource name it passes is the shared dotted prefix plus
            // 'jbhead_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("jbhead", 191, result);
            else
                success = success && RunSqlScript(command, "jbhead", 191, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jbhead_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 192 earlier steps returned true; in preview,
            // index 192 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("jbline", 192, result);
            else
                success = success && RunSqlScript(command, "jbline", 192, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jbline_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'jccode' skips the 179 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("jccode", 193, result);
            else
                success = success && RunSqlScript(command, "jccode", 193, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jccode_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 194 for 'jccost', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("jccost", 194, result);
            else
                success = success && RunSqlScript(command, "jccost", 194, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jccost_Company_Demodata.sql", result, false, null, true, 300);

            // 'jchead' is script 196 of 373; if it succeeds, 177 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("jchead", 195, result);
            else
                success = success && RunSqlScript(command, "jchead", 195, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jchead_Company_Demodata.sql", result, false, null, true, 300);

            // Script 197 of 373; the resource name it passes is the shared dotted prefix plus
            // 'jcline_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("jcline", 196, result);
            else
                success = success && RunSqlScript(command, "jcline", 196, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jcline_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 197 earlier steps returned true; in preview,
            // index 197 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("jcntr", 197, result);
            else
                success = success && RunSqlScript(command, "jcntr", 197, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jcntr_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'jctype' skips the 174 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("jctype", 198, result);
            else
                success = success && RunSqlScript(command, "jctype", 198, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jctype_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 199 for 'jdept', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("jdept", 199, result);
            else
                success = success && RunSqlScript(command, "jdept", 199, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jdept_Company_Demodata.sql", result, false, null, true, 300);

            // 'jehead' is script 201 of 373; if it succeeds, 172 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("jehead", 200, result);
            else
                success = success && RunSqlScript(command, "jehead", 200, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jehead_Company_Demodata.sql", result, false, null, true, 300);

            // Script 202 of 373; the resource name it passes is the shared dotted prefix plus
            // 'jeline_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("jeline", 201, result);
            else
                success = success && RunSqlScript(command, "jeline", 201, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jeline_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 202 earlier steps returned true; in preview,
            // index 202 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("jparm", 202, result);
            else
                success = success && RunSqlScript(command, "jparm", 202, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jparm_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'jphead' skips the 169 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("jphead", 203, result);
            else
                success = success && RunSqlScript(command, "jphead", 203, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jphead_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 204 for 'jpline', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("jpline", 204, result);
            else
                success = success && RunSqlScript(command, "jpline", 204, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jpline_Company_Demodata.sql", result, false, null, true, 300);

            // 'jrate' is script 206 of 373; if it succeeds, 167 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("jrate", 205, result);
            else
                success = success && RunSqlScript(command, "jrate", 205, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jrate_Company_Demodata.sql", result, false, null, true, 300);

            // Script 207 of 373; the resource name it passes is the shared dotted prefix plus
            // 'jscon_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("jscon", 206, result);
            else
                success = success && RunSqlScript(command, "jscon", 206, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jscon_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 207 earlier steps returned true; in preview,
            // index 207 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("jsctr", 207, result);
            else
                success = success && RunSqlScript(command, "jsctr", 207, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jsctr_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'jview' skips the 164 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("jview", 208, result);
            else
                success = success && RunSqlScript(command, "jview", 208, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jview_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 209 for 'jwipr', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("jwipr", 209, result);
            else
                success = success && RunSqlScript(command, "jwipr", 209, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.jwipr_Company_Demodata.sql", result, false, null, true, 300);

            // 'lcprod' is script 211 of 373; if it succeeds, 162 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("lcprod", 210, result);
            else
                success = success && RunSqlScript(command, "lcprod", 210, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.lcprod_Company_Demodata.sql", result, false, null, true, 300);

            // Script 212 of 373; the resource name it passes is the shared dotted prefix plus
            // 'ldefa_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("ldefa", 211, result);
            else
                success = success && RunSqlScript(command, "ldefa", 211, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ldefa_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 212 earlier steps returned true; in preview,
            // index 212 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("ldetl", 212, result);
            else
                success = success && RunSqlScript(command, "ldetl", 212, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ldetl_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'ldocs' skips the 159 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("ldocs", 213, result);
            else
                success = success && RunSqlScript(command, "ldocs", 213, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ldocs_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 214 for 'lelem', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("lelem", 214, result);
            else
                success = success && RunSqlScript(command, "lelem", 214, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.lelem_Company_Demodata.sql", result, false, null, true, 300);

            // 'lihead' is script 216 of 373; if it succeeds, 157 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("lihead", 215, result);
            else
                success = success && RunSqlScript(command, "lihead", 215, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.lihead_Company_Demodata.sql", result, false, null, true, 300);

            // Script 217 of 373; the resource name it passes is the shared dotted prefix plus
            // 'litran_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("litran", 216, result);
            else
                success = success && RunSqlScript(command, "litran", 216, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.litran_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 217 earlier steps returned true; in preview,
            // index 217 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("lmess", 217, result);
            else
                success = success && RunSqlScript(command, "lmess", 217, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.lmess_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'lphead' skips the 154 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("lphead", 218, result);
            else
                success = success && RunSqlScript(command, "lphead", 218, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.lphead_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 219 for 'lpline', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("lpline", 219, result);
            else
                success = success && RunSqlScript(command, "lpline", 219, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.lpline_Company_Demodata.sql", result, false, null, true, 300);

            // 'lsegm' is script 221 of 373; if it succeeds, 152 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("lsegm", 220, result);
            else
                success = success && RunSqlScript(command, "lsegm", 220, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.lsegm_Company_Demodata.sql", result, false, null, true, 300);

            // Script 222 of 373; the resource name it passes is the shared dotted prefix plus
            // 'lsheet_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("lsheet", 221, result);
            else
                success = success && RunSqlScript(command, "lsheet", 221, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.lsheet_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 222 earlier steps returned true; in preview,
            // index 222 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("ltabl", 222, result);
            else
                success = success && RunSqlScript(command, "ltabl", 222, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ltabl_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'nacnt' skips the 149 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("nacnt", 223, result);
            else
                success = success && RunSqlScript(command, "nacnt", 223, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nacnt_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 224 for 'nbank', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("nbank", 224, result);
            else
                success = success && RunSqlScript(command, "nbank", 224, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nbank_Company_Demodata.sql", result, false, null, true, 300);

            // 'nbudg' is script 226 of 373; if it succeeds, 147 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("nbudg", 225, result);
            else
                success = success && RunSqlScript(command, "nbudg", 225, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nbudg_Company_Demodata.sql", result, false, null, true, 300);

            // Script 227 of 373; the resource name it passes is the shared dotted prefix plus
            // 'nclndd_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("nclndd", 226, result);
            else
                success = success && RunSqlScript(command, "nclndd", 226, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nclndd_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 227 earlier steps returned true; in preview,
            // index 227 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("nclndh", 227, result);
            else
                success = success && RunSqlScript(command, "nclndh", 227, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nclndh_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'ncntr' skips the 144 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("ncntr", 228, result);
            else
                success = success && RunSqlScript(command, "ncntr", 228, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ncntr_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 229 for 'ndetail', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("ndetail", 229, result);
            else
                success = success && RunSqlScript(command, "ndetail", 229, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ndetail_Company_Demodata.sql", result, false, null, true, 300);

            // 'ndetl' is script 231 of 373; if it succeeds, 142 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("ndetl", 230, result);
            else
                success = success && RunSqlScript(command, "ndetl", 230, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ndetl_Company_Demodata.sql", result, false, null, true, 300);

            // Script 232 of 373; the resource name it passes is the shared dotted prefix plus
            // 'ndist_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("ndist", 231, result);
            else
                success = success && RunSqlScript(command, "ndist", 231, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ndist_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 232 earlier steps returned true; in preview,
            // index 232 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("nfact", 232, result);
            else
                success = success && RunSqlScript(command, "nfact", 232, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nfact_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'nhead' skips the 139 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("nhead", 233, result);
            else
                success = success && RunSqlScript(command, "nhead", 233, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nhead_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 234 for 'nhist', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("nhist", 234, result);
            else
                success = success && RunSqlScript(command, "nhist", 234, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nhist_Company_Demodata.sql", result, false, null, true, 300);

            // 'njmemo' is script 236 of 373; if it succeeds, 137 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("njmemo", 235, result);
            else
                success = success && RunSqlScript(command, "njmemo", 235, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.njmemo_Company_Demodata.sql", result, false, null, true, 300);

            // Script 237 of 373; the resource name it passes is the shared dotted prefix plus
            // 'njob_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("njob", 236, result);
            else
                success = success && RunSqlScript(command, "njob", 236, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.njob_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 237 earlier steps returned true; in preview,
            // index 237 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("nmrdet", 237, result);
            else
                success = success && RunSqlScript(command, "nmrdet", 237, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nmrdet_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'nmrep' skips the 134 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("nmrep", 238, result);
            else
                success = success && RunSqlScript(command, "nmrep", 238, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nmrep_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 239 for 'nmrhed', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("nmrhed", 239, result);
            else
                success = success && RunSqlScript(command, "nmrhed", 239, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nmrhed_Company_Demodata.sql", result, false, null, true, 300);

            // 'nparm' is script 241 of 373; if it succeeds, 132 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("nparm", 240, result);
            else
                success = success && RunSqlScript(command, "nparm", 240, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nparm_Company_Demodata.sql", result, false, null, true, 300);

            // Script 242 of 373; the resource name it passes is the shared dotted prefix plus
            // 'nproj_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("nproj", 241, result);
            else
                success = success && RunSqlScript(command, "nproj", 241, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nproj_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 242 earlier steps returned true; in preview,
            // index 242 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("nrpkey", 242, result);
            else
                success = success && RunSqlScript(command, "nrpkey", 242, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nrpkey_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'nsubt' skips the 129 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("nsubt", 243, result);
            else
                success = success && RunSqlScript(command, "nsubt", 243, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nsubt_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 244 for 'ntran', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("ntran", 244, result);
            else
                success = success && RunSqlScript(command, "ntran", 244, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ntran_Company_Demodata.sql", result, false, null, true, 300);

            // 'ntype' is script 246 of 373; if it succeeds, 127 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("ntype", 245, result);
            else
                success = success && RunSqlScript(command, "ntype", 245, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ntype_Company_Demodata.sql", result, false, null, true, 300);

            // Script 247 of 373; the resource name it passes is the shared dotted prefix plus
            // 'nvat_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("nvat", 246, result);
            else
                success = success && RunSqlScript(command, "nvat", 246, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nvat_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 247 earlier steps returned true; in preview,
            // index 247 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("nview", 247, result);
            else
                success = success && RunSqlScript(command, "nview", 247, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.nview_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'palloc' skips the 124 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("palloc", 248, result);
            else
                success = success && RunSqlScript(command, "palloc", 248, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.palloc_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 249 for 'panal', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("panal", 249, result);
            else
                success = success && RunSqlScript(command, "panal", 249, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.panal_Company_Demodata.sql", result, false, null, true, 300);

            // 'pcontattr' is script 251 of 373; if it succeeds, 122 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("pcontattr", 250, result);
            else
                success = success && RunSqlScript(command, "pcontattr", 250, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pcontattr_Company_Demodata.sql", result, false, null, true, 300);

            // Script 252 of 373; the resource name it passes is the shared dotted prefix plus
            // 'pdbufs_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("pdbufs", 251, result);
            else
                success = success && RunSqlScript(command, "pdbufs", 251, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pdbufs_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 252 earlier steps returned true; in preview,
            // index 252 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("pdealloch", 252, result);
            else
                success = success && RunSqlScript(command, "pdealloch", 252, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pdealloch_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'pdealloct' skips the 119 later scripts and the 'Completed'
            // report, so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("pdealloct", 253, result);
            else
                success = success && RunSqlScript(command, "pdealloct", 253, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pdealloct_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 254 for 'pedufs', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("pedufs", 254, result);
            else
                success = success && RunSqlScript(command, "pedufs", 254, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pedufs_Company_Demodata.sql", result, false, null, true, 300);

            // 'phead' is script 256 of 373; if it succeeds, 117 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("phead", 255, result);
            else
                success = success && RunSqlScript(command, "phead", 255, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.phead_Company_Demodata.sql", result, false, null, true, 300);

            // Script 257 of 373; the resource name it passes is the shared dotted prefix plus
            // 'phist_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("phist", 256, result);
            else
                success = success && RunSqlScript(command, "phist", 256, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.phist_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 257 earlier steps returned true; in preview,
            // index 257 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("pline", 257, result);
            else
                success = success && RunSqlScript(command, "pline", 257, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pline_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'plook' skips the 114 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("plook", 258, result);
            else
                success = success && RunSqlScript(command, "plook", 258, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.plook_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 259 for 'pmatch', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("pmatch", 259, result);
            else
                success = success && RunSqlScript(command, "pmatch", 259, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pmatch_Company_Demodata.sql", result, false, null, true, 300);

            // 'pname' is script 261 of 373; if it succeeds, 112 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("pname", 260, result);
            else
                success = success && RunSqlScript(command, "pname", 260, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pname_Company_Demodata.sql", result, false, null, true, 300);

            // Script 262 of 373; the resource name it passes is the shared dotted prefix plus
            // 'pnoml_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("pnoml", 261, result);
            else
                success = success && RunSqlScript(command, "pnoml", 261, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pnoml_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 262 earlier steps returned true; in preview,
            // index 262 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("pparm", 262, result);
            else
                success = success && RunSqlScript(command, "pparm", 262, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pparm_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'pprfls' skips the 109 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("pprfls", 263, result);
            else
                success = success && RunSqlScript(command, "pprfls", 263, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pprfls_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 264 for 'ppurch', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("ppurch", 264, result);
            else
                success = success && RunSqlScript(command, "ppurch", 264, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ppurch_Company_Demodata.sql", result, false, null, true, 300);

            // 'preasn' is script 266 of 373; if it succeeds, 107 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("preasn", 265, result);
            else
                success = success && RunSqlScript(command, "preasn", 265, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.preasn_Company_Demodata.sql", result, false, null, true, 300);

            // Script 267 of 373; the resource name it passes is the shared dotted prefix plus
            // 'pterms_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("pterms", 266, result);
            else
                success = success && RunSqlScript(command, "pterms", 266, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pterms_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 267 earlier steps returned true; in preview,
            // index 267 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("ptran", 267, result);
            else
                success = success && RunSqlScript(command, "ptran", 267, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ptran_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'pview' skips the 104 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("pview", 268, result);
            else
                success = success && RunSqlScript(command, "pview", 268, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.pview_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 269 for 'salloc', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("salloc", 269, result);
            else
                success = success && RunSqlScript(command, "salloc", 269, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.salloc_Company_Demodata.sql", result, false, null, true, 300);

            // 'sanal' is script 271 of 373; if it succeeds, 102 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("sanal", 270, result);
            else
                success = success && RunSqlScript(command, "sanal", 270, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sanal_Company_Demodata.sql", result, false, null, true, 300);

            // Script 272 of 373; the resource name it passes is the shared dotted prefix plus
            // 'scontattr_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("scontattr", 271, result);
            else
                success = success && RunSqlScript(command, "scontattr", 271, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.scontattr_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 272 earlier steps returned true; in preview,
            // index 272 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("sdealloch", 272, result);
            else
                success = success && RunSqlScript(command, "sdealloch", 272, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sdealloch_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'sdealloct' skips the 99 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("sdealloct", 273, result);
            else
                success = success && RunSqlScript(command, "sdealloct", 273, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sdealloct_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 274 for 'shist', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("shist", 274, result);
            else
                success = success && RunSqlScript(command, "shist", 274, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.shist_Company_Demodata.sql", result, false, null, true, 300);

            // 'sladlett' is script 276 of 373; if it succeeds, 97 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("sladlett", 275, result);
            else
                success = success && RunSqlScript(command, "sladlett", 275, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sladlett_Company_Demodata.sql", result, false, null, true, 300);

            // Script 277 of 373; the resource name it passes is the shared dotted prefix plus
            // 'sladlopts_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("sladlopts", 276, result);
            else
                success = success && RunSqlScript(command, "sladlopts", 276, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sladlopts_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 277 earlier steps returned true; in preview,
            // index 277 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("slcmacts", 277, result);
            else
                success = success && RunSqlScript(command, "slcmacts", 277, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.slcmacts_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'slook' skips the 94 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("slook", 278, result);
            else
                success = success && RunSqlScript(command, "slook", 278, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.slook_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 279 for 'sname', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("sname", 279, result);
            else
                success = success && RunSqlScript(command, "sname", 279, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sname_Company_Demodata.sql", result, false, null, true, 300);

            // 'snoml' is script 281 of 373; if it succeeds, 92 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("snoml", 280, result);
            else
                success = success && RunSqlScript(command, "snoml", 280, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.snoml_Company_Demodata.sql", result, false, null, true, 300);

            // Script 282 of 373; the resource name it passes is the shared dotted prefix plus
            // 'sparm_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("sparm", 281, result);
            else
                success = success && RunSqlScript(command, "sparm", 281, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sparm_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 282 earlier steps returned true; in preview,
            // index 282 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("sprfls", 282, result);
            else
                success = success && RunSqlScript(command, "sprfls", 282, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sprfls_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'sreasn' skips the 89 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("sreasn", 283, result);
            else
                success = success && RunSqlScript(command, "sreasn", 283, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sreasn_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 284 for 'ssale', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("ssale", 284, result);
            else
                success = success && RunSqlScript(command, "ssale", 284, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ssale_Company_Demodata.sql", result, false, null, true, 300);

            // 'sterms' is script 286 of 373; if it succeeds, 87 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("sterms", 285, result);
            else
                success = success && RunSqlScript(command, "sterms", 285, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sterms_Company_Demodata.sql", result, false, null, true, 300);

            // Script 287 of 373; the resource name it passes is the shared dotted prefix plus
            // 'stran_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("stran", 286, result);
            else
                success = success && RunSqlScript(command, "stran", 286, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.stran_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 287 earlier steps returned true; in preview,
            // index 287 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("sview", 287, result);
            else
                success = success && RunSqlScript(command, "sview", 287, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.sview_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'swxsgrp' skips the 84 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("swxsgrp", 288, result);
            else
                success = success && RunSqlScript(command, "swxsgrp", 288, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.swxsgrp_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 289 for 'vcntry', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("vcntry", 289, result);
            else
                success = success && RunSqlScript(command, "vcntry", 289, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.vcntry_Company_Demodata.sql", result, false, null, true, 300);

            // 'vcomm' is script 291 of 373; if it succeeds, 82 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("vcomm", 290, result);
            else
                success = success && RunSqlScript(command, "vcomm", 290, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.vcomm_Company_Demodata.sql", result, false, null, true, 300);

            // Script 292 of 373; the resource name it passes is the shared dotted prefix plus
            // 'vlook_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("vlook", 291, result);
            else
                success = success && RunSqlScript(command, "vlook", 291, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.vlook_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 292 earlier steps returned true; in preview,
            // index 292 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wbank", 292, result);
            else
                success = success && RunSqlScript(command, "wbank", 292, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wbank_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wcarp' skips the 79 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wcarp", 293, result);
            else
                success = success && RunSqlScript(command, "wcarp", 293, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wcarp_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 294 for 'wclndr', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wclndr", 294, result);
            else
                success = success && RunSqlScript(command, "wclndr", 294, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wclndr_Company_Demodata.sql", result, false, null, true, 300);

            // 'wcnvd' is script 296 of 373; if it succeeds, 77 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wcnvd", 295, result);
            else
                success = success && RunSqlScript(command, "wcnvd", 295, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wcnvd_Company_Demodata.sql", result, false, null, true, 300);

            // Script 297 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wconf_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wconf", 296, result);
            else
                success = success && RunSqlScript(command, "wconf", 296, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wconf_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 297 earlier steps returned true; in preview,
            // index 297 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wcontacts", 297, result);
            else
                success = success && RunSqlScript(command, "wcontacts", 297, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wcontacts_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wcrbnft' skips the 74 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wcrbnft", 298, result);
            else
                success = success && RunSqlScript(command, "wcrbnft", 298, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wcrbnft_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 299 for 'wctrl', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wctrl", 299, result);
            else
                success = success && RunSqlScript(command, "wctrl", 299, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wctrl_Company_Demodata.sql", result, false, null, true, 300);

            // 'wcvrlett' is script 301 of 373; if it succeeds, 72 scripts remain before
            // 'Completed'. Its index, 300, is the step position, not the trailing argument that
            // happens to match it.
            if (previewOnly)
                success = success && ReportMinorProgress("wcvrlett", 300, result);
            else
                success = success && RunSqlScript(command, "wcvrlett", 300, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wcvrlett_Company_Demodata.sql", result, false, null, true, 300);

            // Script 302 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wdept_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wdept", 301, result);
            else
                success = success && RunSqlScript(command, "wdept", 301, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wdept_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 302 earlier steps returned true; in preview,
            // index 302 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("weaos", 302, result);
            else
                success = success && RunSqlScript(command, "weaos", 302, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.weaos_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'webp60' skips the 69 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("webp60", 303, result);
            else
                success = success && RunSqlScript(command, "webp60", 303, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.webp60_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 304 for 'weiarc', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("weiarc", 304, result);
            else
                success = success && RunSqlScript(command, "weiarc", 304, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.weiarc_Company_Demodata.sql", result, false, null, true, 300);

            // 'wenarc' is script 306 of 373; if it succeeds, 67 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wenarc", 305, result);
            else
                success = success && RunSqlScript(command, "wenarc", 305, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wenarc_Company_Demodata.sql", result, false, null, true, 300);

            // Script 307 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wenic_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wenic", 306, result);
            else
                success = success && RunSqlScript(command, "wenic", 306, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wenic_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 307 earlier steps returned true; in preview,
            // index 307 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wenrol", 307, result);
            else
                success = success && RunSqlScript(command, "wenrol", 307, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wenrol_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wepen' skips the 64 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wepen", 308, result);
            else
                success = success && RunSqlScript(command, "wepen", 308, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wepen_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 309 for 'wephld', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wephld", 309, result);
            else
                success = success && RunSqlScript(command, "wephld", 309, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wephld_Company_Demodata.sql", result, false, null, true, 300);

            // 'wesmp' is script 311 of 373; if it succeeds, 62 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wesmp", 310, result);
            else
                success = success && RunSqlScript(command, "wesmp", 310, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wesmp_Company_Demodata.sql", result, false, null, true, 300);

            // Script 312 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wespp_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wespp", 311, result);
            else
                success = success && RunSqlScript(command, "wespp", 311, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wespp_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 312 earlier steps returned true; in preview,
            // index 312 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wesqds", 312, result);
            else
                success = success && RunSqlScript(command, "wesqds", 312, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wesqds_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wesspt' skips the 59 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wesspt", 313, result);
            else
                success = success && RunSqlScript(command, "wesspt", 313, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wesspt_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 314 for 'wetxc', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wetxc", 314, result);
            else
                success = success && RunSqlScript(command, "wetxc", 314, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wetxc_Company_Demodata.sql", result, false, null, true, 300);

            // 'wfund' is script 316 of 373; if it succeeds, 57 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wfund", 315, result);
            else
                success = success && RunSqlScript(command, "wfund", 315, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wfund_Company_Demodata.sql", result, false, null, true, 300);

            // Script 317 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wgarc_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wgarc", 316, result);
            else
                success = success && RunSqlScript(command, "wgarc", 316, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wgarc_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 317 earlier steps returned true; in preview,
            // index 317 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wggact", 317, result);
            else
                success = success && RunSqlScript(command, "wggact", 317, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wggact_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wggaud' skips the 54 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wggaud", 318, result);
            else
                success = success && RunSqlScript(command, "wggaud", 318, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wggaud_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 319 for 'wggeeh', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wggeeh", 319, result);
            else
                success = success && RunSqlScript(command, "wggeeh", 319, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wggeeh_Company_Demodata.sql", result, false, null, true, 300);

            // 'wggusr' is script 321 of 373; if it succeeds, 52 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wggusr", 320, result);
            else
                success = success && RunSqlScript(command, "wggusr", 320, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wggusr_Company_Demodata.sql", result, false, null, true, 300);

            // Script 322 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wgonf_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wgonf", 321, result);
            else
                success = success && RunSqlScript(command, "wgonf", 321, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wgonf_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 322 earlier steps returned true; in preview,
            // index 322 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wgrup", 322, result);
            else
                success = success && RunSqlScript(command, "wgrup", 322, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wgrup_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'whist' skips the 49 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("whist", 323, result);
            else
                success = success && RunSqlScript(command, "whist", 323, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.whist_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 324 for 'whtran', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("whtran", 324, result);
            else
                success = success && RunSqlScript(command, "whtran", 324, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.whtran_Company_Demodata.sql", result, false, null, true, 300);

            // 'wmisc' is script 326 of 373; if it succeeds, 47 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wmisc", 325, result);
            else
                success = success && RunSqlScript(command, "wmisc", 325, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wmisc_Company_Demodata.sql", result, false, null, true, 300);

            // Script 327 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wname_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wname", 326, result);
            else
                success = success && RunSqlScript(command, "wname", 326, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wname_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 327 earlier steps returned true; in preview,
            // index 327 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wnitb", 327, result);
            else
                success = success && RunSqlScript(command, "wnitb", 327, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wnitb_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wnoml' skips the 44 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wnoml", 328, result);
            else
                success = success && RunSqlScript(command, "wnoml", 328, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wnoml_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 329 for 'wnxtra', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wnxtra", 329, result);
            else
                success = success && RunSqlScript(command, "wnxtra", 329, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wnxtra_Company_Demodata.sql", result, false, null, true, 300);

            // 'wp32ea' is script 331 of 373; if it succeeds, 42 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wp32ea", 330, result);
            else
                success = success && RunSqlScript(command, "wp32ea", 330, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wp32ea_Company_Demodata.sql", result, false, null, true, 300);

            // Script 332 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wp32py_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wp32py", 331, result);
            else
                success = success && RunSqlScript(command, "wp32py", 331, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wp32py_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 332 earlier steps returned true; in preview,
            // index 332 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wp32tr", 332, result);
            else
                success = success && RunSqlScript(command, "wp32tr", 332, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wp32tr_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wparm' skips the 39 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wparm", 333, result);
            else
                success = success && RunSqlScript(command, "wparm", 333, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wparm_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 334 for 'wpayd', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wpayd", 334, result);
            else
                success = success && RunSqlScript(command, "wpayd", 334, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpayd_Company_Demodata.sql", result, false, null, true, 300);

            // 'wpaye' is script 336 of 373; if it succeeds, 37 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wpaye", 335, result);
            else
                success = success && RunSqlScript(command, "wpaye", 335, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpaye_Company_Demodata.sql", result, false, null, true, 300);

            // Script 337 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wpayec_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wpayec", 336, result);
            else
                success = success && RunSqlScript(command, "wpayec", 336, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpayec_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 337 earlier steps returned true; in preview,
            // index 337 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wpayes", 337, result);
            else
                success = success && RunSqlScript(command, "wpayes", 337, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpayes_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wpdept' skips the 34 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wpdept", 338, result);
            else
                success = success && RunSqlScript(command, "wpdept", 338, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpdept_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 339 for 'wpngp', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wpngp", 339, result);
            else
                success = success && RunSqlScript(command, "wpngp", 339, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpngp_Company_Demodata.sql", result, false, null, true, 300);

            // 'wpnps' is script 341 of 373; if it succeeds, 32 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wpnps", 340, result);
            else
                success = success && RunSqlScript(command, "wpnps", 340, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpnps_Company_Demodata.sql", result, false, null, true, 300);

            // Script 342 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wpnpy_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wpnpy", 341, result);
            else
                success = success && RunSqlScript(command, "wpnpy", 341, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpnpy_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 342 earlier steps returned true; in preview,
            // index 342 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wpnsc", 342, result);
            else
                success = success && RunSqlScript(command, "wpnsc", 342, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wpnsc_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wprof' skips the 29 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wprof", 343, result);
            else
                success = success && RunSqlScript(command, "wprof", 343, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wprof_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 344 for 'wscon', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wscon", 344, result);
            else
                success = success && RunSqlScript(command, "wscon", 344, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wscon_Company_Demodata.sql", result, false, null, true, 300);

            // 'wsqddt' is script 346 of 373; if it succeeds, 27 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wsqddt", 345, result);
            else
                success = success && RunSqlScript(command, "wsqddt", 345, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wsqddt_Company_Demodata.sql", result, false, null, true, 300);

            // Script 347 of 373; the resource name it passes is the shared dotted prefix plus
            // 'wsqdhr_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("wsqdhr", 346, result);
            else
                success = success && RunSqlScript(command, "wsqdhr", 346, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wsqdhr_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 347 earlier steps returned true; in preview,
            // index 347 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("wssmp", 347, result);
            else
                success = success && RunSqlScript(command, "wssmp", 347, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wssmp_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'wsspt' skips the 24 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("wsspt", 348, result);
            else
                success = success && RunSqlScript(command, "wsspt", 348, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wsspt_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 349 for 'wtran', so both walk the same positions
            // out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("wtran", 349, result);
            else
                success = success && RunSqlScript(command, "wtran", 349, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wtran_Company_Demodata.sql", result, false, null, true, 300);

            // 'wview' is script 351 of 373; if it succeeds, 22 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("wview", 350, result);
            else
                success = success && RunSqlScript(command, "wview", 350, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.wview_Company_Demodata.sql", result, false, null, true, 300);

            // Script 352 of 373; the resource name it passes is the shared dotted prefix plus
            // 'zcodat_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("zcodat", 351, result);
            else
                success = success && RunSqlScript(command, "zcodat", 351, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zcodat_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 352 earlier steps returned true; in preview,
            // index 352 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("zcontacts", 352, result);
            else
                success = success && RunSqlScript(command, "zcontacts", 352, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zcontacts_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'zlock' skips the 19 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("zlock", 353, result);
            else
                success = success && RunSqlScript(command, "zlock", 353, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zlock_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 354 for 'znotes', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("znotes", 354, result);
            else
                success = success && RunSqlScript(command, "znotes", 354, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.znotes_Company_Demodata.sql", result, false, null, true, 300);

            // 'zpool' is script 356 of 373; if it succeeds, 17 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("zpool", 355, result);
            else
                success = success && RunSqlScript(command, "zpool", 355, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zpool_Company_Demodata.sql", result, false, null, true, 300);

            // Script 357 of 373; the resource name it passes is the shared dotted prefix plus
            // 'zpubhist_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("zpubhist", 356, result);
            else
                success = success && RunSqlScript(command, "zpubhist", 356, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zpubhist_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 357 earlier steps returned true; in preview,
            // index 357 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("zrcsl", 357, result);
            else
                success = success && RunSqlScript(command, "zrcsl", 357, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zrcsl_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'ztax' skips the 14 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("ztax", 358, result);
            else
                success = success && RunSqlScript(command, "ztax", 358, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.ztax_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 359 for 'zvonline', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("zvonline", 359, result);
            else
                success = success && RunSqlScript(command, "zvonline", 359, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zvonline_Company_Demodata.sql", result, false, null, true, 300);

            // 'zvtran' is script 361 of 373; if it succeeds, 12 scripts remain before 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("zvtran", 360, result);
            else
                success = success && RunSqlScript(command, "zvtran", 360, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zvtran_Company_Demodata.sql", result, false, null, true, 300);

            // Script 362 of 373; the resource name it passes is the shared dotted prefix plus
            // 'zwxaudit_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("zwxaudit", 361, result);
            else
                success = success && RunSqlScript(command, "zwxaudit", 361, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwxaudit_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 362 earlier steps returned true; in preview,
            // index 362 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximb", 362, result);
            else
                success = success && RunSqlScript(command, "zwximb", 362, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximb_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'zwximc' skips the 9 later scripts and the 'Completed' report, so
            // false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximc", 363, result);
            else
                success = success && RunSqlScript(command, "zwximc", 363, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximc_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 364 for 'zwximf', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximf", 364, result);
            else
                success = success && RunSqlScript(command, "zwximf", 364, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximf_Company_Demodata.sql", result, false, null, true, 300);

            // 'zwximsdd' is script 366 of 373; if it succeeds, 7 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximsdd", 365, result);
            else
                success = success && RunSqlScript(command, "zwximsdd", 365, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximsdd_Company_Demodata.sql", result, false, null, true, 300);

            // Script 367 of 373; the resource name it passes is the shared dotted prefix plus
            // 'zwximsdh_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximsdh", 366, result);
            else
                success = success && RunSqlScript(command, "zwximsdh", 366, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximsdh_Company_Demodata.sql", result, false, null, true, 300);

            // Runs only if the major report and all 367 earlier steps returned true; in preview,
            // index 367 is only reported.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximt", 367, result);
            else
                success = success && RunSqlScript(command, "zwximt", 367, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximt_Company_Demodata.sql", result, false, null, true, 300);

            // A false result at 'zwximtse' skips the 4 later scripts and the 'Completed' report,
            // so false is returned.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximtse", 368, result);
            else
                success = success && RunSqlScript(command, "zwximtse", 368, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximtse_Company_Demodata.sql", result, false, null, true, 300);

            // Preview and real run both use index 369 for 'zwximtsh', so both walk the same
            // positions out of 373.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximtsh", 369, result);
            else
                success = success && RunSqlScript(command, "zwximtsh", 369, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximtsh_Company_Demodata.sql", result, false, null, true, 300);

            // 'zwximtss' is script 371 of 373; if it succeeds, 2 scripts remain before
            // 'Completed'.
            if (previewOnly)
                success = success && ReportMinorProgress("zwximtss", 370, result);
            else
                success = success && RunSqlScript(command, "zwximtss", 370, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwximtss_Company_Demodata.sql", result, false, null, true, 300);

            // Script 372 of 373; the resource name it passes is the shared dotted prefix plus
            // 'zwxtskmp_Company_Demodata.sql'.
            if (previewOnly)
                success = success && ReportMinorProgress("zwxtskmp", 371, result);
            else
                success = success && RunSqlScript(command, "zwxtskmp", 371, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zwxtskmp_Company_Demodata.sql", result, false, null, true, 300);

            // 'zxchg' at index 372 is the last of the 373 scripts; it runs only if the major
            // report and all 372 earlier steps returned true.
            if (previewOnly)
                success = success && ReportMinorProgress("zxchg", 372, result);
            else
                success = success && RunSqlScript(command, "zxchg", 372, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Seeding.zxchg_Company_Demodata.sql", result, false, null, true, 300);

            // Reported in both preview and real runs at index 373, one past the last script and
            // equal to the total given to ReportMajorProgress. It is reached only when every
            // earlier step returned true, so a failed run never reports 'Completed'.
            success = success && ReportMinorProgress("Completed", 373, result);

            // True only when the major report, all 373 steps and the 'Completed' report each
            // returned true; otherwise false.
            return success;
        }
    }
}
