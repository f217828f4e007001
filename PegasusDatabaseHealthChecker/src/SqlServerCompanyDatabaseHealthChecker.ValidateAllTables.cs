/*
 * Runs the per-table validation calls for a SQL Server company database in one fixed sequence,
 * ordered by table name, with each call behind its own guard. The guard first rereads
 * HealthCheckerFeedback.Result.ProcessCancelled, so a cancellation recorded by any check stops all
 * calls not yet started. It then consults IncludedModules. An empty IncludedModules selects every
 * table; otherwise a table runs only if IncludedModules holds its module name or that module's
 * one-character code. Tables of one module are usually adjacent but not always, so a module filter
 * can select calls scattered through the sequence.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Every call below sits behind the same two-part guard, so the tables checked are fixed by
        /// the sequence written here plus the two shared values it reads; nothing is looped over or
        /// built from a table list. HealthCheckerFeedback.Result must be non-null, because every
        /// guard dereferences it first. IncludedModules must be non-null whenever ProcessCancelled
        /// is false, since only then is its Length read. The method never returns early: after a
        /// cancellation it still walks the remaining guards, but each fails on its first operand
        /// and none touches IncludedModules again.
        /// </summary>
        private void ValidateAllTables()
        {
            // The guard reads left to right with short-circuit evaluation. ProcessCancelled is
            // tested first, and only when it is false does the filter part run. There, Length == 0
            // means no filter and selects the table; otherwise the module name and then the
            // one-character code are looked up. Worked case: with IncludedModules empty, aalog
            // runs. With it holding just "A", the name test fails, the code test passes and aalog
            // runs. With it holding only "S", all three filter tests fail and aalog is skipped.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_aalog();

            // ProcessCancelled is reread here rather than captured once before the sequence. A
            // cancellation recorded while aalog was being validated therefore takes effect at this
            // guard and skips abatch and everything after it. This method does not interrupt the
            // check that was already running when cancellation was set; it only stops the ones not
            // yet started.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_abatch();

            // The tables from aalog through atype, twenty-two in all, share the Cashbook name and
            // the "A" code. A filter naming either value selects the whole run, and a filter
            // naming neither skips all of it.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_abbal();

            // IncludedModules may name several modules at once. With {"Cashbook", "Y"}, these
            // twenty-two calls run and so do the System-gated ones further down, while every other
            // guard fails its filter test. The sequence order stays the same whatever the filter.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_abfunc();

            // Listing a module twice, or by both its name and its code, changes nothing: the guard
            // only asks whether either value is present. Each table therefore still runs at most
            // once per call of this method.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_abprms();

            // For a table outside a non-empty filter, both lookups are made and both fail. For a
            // table inside it, a successful name lookup makes || skip the code lookup. The filter
            // cost per guard is thus at most two membership tests after the Length check.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_absoft();

            // If IncludedModules is non-empty but holds no module name or code used in any guard,
            // every guard fails and the method returns having validated nothing. This method gives
            // no separate signal for that case.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_accode();

            // The guard text is written out on every line rather than computed once per module.
            // Renaming a module or changing its code means editing every line that carries it. A
            // line left unchanged would keep that table reachable only through whichever value
            // still matches.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_admap();

            // A new table goes in as a line of the same shape at its alphabetical position. The
            // ProcessCancelled test must stay first so that a cancelled run never starts the new
            // table's check and never reads IncludedModules for it.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_adpout();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_aentry();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_ahknam();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_ahpout();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_anoml();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_aparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_apname();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_arhead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_arline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_ascrln();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_ascrpt();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_astat();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_atran();

            // atype closes the Cashbook run. Each following call uses a different gate, so the
            // filter a caller passes changes which neighbouring calls fire even though their order
            // never changes.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))) ValidateTable_atype();

            // audlog and bacsseq are gated by System with code "Y", not by Cashbook. System-gated
            // calls are spread through the sequence rather than grouped: besides these two, idtab,
            // nextid, zxchg at the end and most of the z-prefixed tables use it, eighteen calls in
            // all. A filter of {"Y"} reaches each of them at its alphabetical place.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_audlog();

            // bacsseq is the last System call before idtab, so under {"Y"} the entire c, d, f and
            // h ranges are skipped between these two and idtab.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_bacsseq();

            // Stock Control, with code "C", starts here and covers twenty-five of the thirty-four
            // c-prefixed tables. The other nine are interleaved at their alphabetical positions
            // under different gates. chead, cline and cstruc are gated by Bill of Materials; chval
            // by Stock Retro Report; clndcg, clndct, cnxtra and ctxtra by Landed Costs; and cwcat
            // by Gateway. A filter of {"Stock Control"} alone skips those nine.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cbatch();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cbatse();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_ccarr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_ccatg();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cdetl();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cdisc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cfact();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cghead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cgline();

            // chead is the first Bill of Materials table, gated by that name or "B". With
            // IncludedModules = {"C"}, the guard finds Length is 1, finds neither "Bill of
            // Materials" nor "B", and skips the call even though the tables on either side run.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Bill of Materials") || IncludedModules.Contains("B"))) ValidateTable_chead();

            // chval is the only call gated by Stock Retro Report and code "4". A filter holding
            // only one of those values runs exactly this one table out of the whole sequence. The
            // code is the character 4 as a string and is compared as text, not as a number.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Retro Report") || IncludedModules.Contains("4"))) ValidateTable_chval();

            // cline returns to Bill of Materials. Together with chead above and cstruc further
            // down, it is one of the three calls a {"B"} filter selects.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Bill of Materials") || IncludedModules.Contains("B"))) ValidateTable_cline();

            // clist is back under Stock Control. Under a {"C"} filter the run goes cgline, skips
            // chead, chval and cline, and resumes here.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_clist();

            // clndcg opens the Landed Costs tables, whose code is the tilde character "~". Its
            // four calls, clndcg, clndct, cnxtra and ctxtra, are scattered among the Stock Control
            // ones. A filter of {"Stock Control", "Landed Costs"} runs both sets in the same
            // interleaved order.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~"))) ValidateTable_clndcg();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~"))) ValidateTable_clndct();

            // cmatch, cname and cnoml resume Stock Control. A run under {"~"} alone jumps from
            // clndct straight to cnxtra, evaluating and rejecting these three guards on the way.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cmatch();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cname();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cnoml();

            // cnxtra is Landed Costs again. It sits between cnoml and cparm because the order is
            // by table name alone, not by module.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~"))) ValidateTable_cnxtra();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_crhead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_crline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cserno();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_csplit();

            // cstruc is the last Bill of Materials call; no later guard tests "B", so a {"B"}
            // filter has no work left after it.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Bill of Materials") || IncludedModules.Contains("B"))) ValidateTable_cstruc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cstwh();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_ctakepr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_ctitem();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_ctrack();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_ctran();

            // ctxtra is the last of the four Landed Costs calls.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~"))) ValidateTable_ctxtra();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cview();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))) ValidateTable_cware();

            // cwcat is the only call gated by Gateway and code "K". It ends the c-prefixed tables.
            // The d-prefixed tables that follow are split across Purchase Order Processing, Sales
            // Pipeline Management and Service Management.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Gateway") || IncludedModules.Contains("K"))) ValidateTable_cwcat();

            // dauth and ddept fall under Purchase Order Processing with code "D". The other calls
            // with that gate are dmhead, dmline and the run from dname to dsprod. The dm prefix
            // therefore does not by itself mark one module.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_dauth();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_ddept();

            // dmactcont starts a long stretch where Sales Pipeline Management ("X") and Service
            // Management ("T") take turns irregularly. A filter naming only one of them picks
            // calls out of this stretch here and there rather than as one block. The gate written
            // on each line is the only guide to which filter selects it.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmactcont();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmactiv();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmactres();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmacttype();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmaddr();

            // dmcallxs is the first Service Management table, gated by that name or "T". Across
            // the d range that module covers forty-two calls, from here to dmxsory.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmcallxs();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmcbal();

            // dmchanges and dmchglog return to Sales Pipeline Management after two Service
            // Management calls. Under {"X"} the run skips dmcallxs and dmcbal and picks up again
            // here.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmchanges();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmchglog();

            // dmcmpet and dmcname are Service Management. A cancellation set while dmchglog was
            // checked would skip them and all later calls, whichever modules the filter names.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmcmpet();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmcname();

            // dmcomp through dmdept, eight calls, form the longest unbroken run of Sales Pipeline
            // Management gates.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmcomp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmcont();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmcontfld();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmcontgrp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmcontprps();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmcrmconf();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmcview();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmdept();

            // dmdocket through dmfaults, nine calls, form one of the two longest unbroken runs of
            // Service Management gates. The other is dmrlaptop through dmservtype.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmdocket();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmengarea();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmengskill();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmengteam();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmeqskill();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmeqtype();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmereg();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmestruc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmfaults();

            // dmgroup is Sales Pipeline, the call before it is Service Management and the call
            // after it is Purchase Order Processing. Three modules therefore meet within three
            // consecutive guards here.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmgroup();

            // dmhead is gated by Purchase Order Processing and "D", although it sits among Sales
            // Pipeline and Service tables; so is dmline below. A filter of {"D"} therefore runs
            // dauth, ddept, dmhead, dmline and dname through dsprod, twelve calls in all.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_dmhead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmhelp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmhelpeq();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmhewpr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmhighkeys();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmid();

            // dmimplock is Service Management with Sales Pipeline calls on both sides. Under {"X"}
            // it is skipped while dmid before it and dmindcat after it run.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmimplock();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmindcat();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dminvcod();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmjobt();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmkeymap();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmknowl();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmlaptopcf();

            // dmline is the second and last dm-prefixed table under Purchase Order Processing.
            // Under {"T"} or {"X"} it is skipped, as dmhead was.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_dmline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmlocgrp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmnotes();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmothcat();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmoview();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmperitem();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmphase();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmphasedet();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmphasetpl();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmpriorty();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmprocprps();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmprodtype();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmreff();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmremlog();

            // dmrlaptop through dmservtype, nine calls, form the other unbroken Service Management
            // run of that length.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmrlaptop();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmrsset();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmsamp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmsarea();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmschset();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmserv();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmservitem();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmservper();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmservtype();

            // dmsession returns to Sales Pipeline Management between two Service Management runs.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmsession();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmsgroup();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmskills();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmslaprof();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmspeccnd();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmsproj();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmsreason();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmsrvpo();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmsstage();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmstrn();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmstype();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmteams();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmtemplate();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmtran();

            // dmuserpref is the last Sales Pipeline Management call. A {"X"} filter has run
            // thirty-seven calls by this point, and every later guard fails its filter test for
            // that filter.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))) ValidateTable_dmuserpref();

            // dmxsory is the last Service Management call. From here on no guard tests "T", but
            // each later guard is still evaluated and returns false under a {"T"} filter.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))) ValidateTable_dmxsory();

            // dname through dsprod, eight consecutive calls, complete Purchase Order Processing.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_dname();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_dodoc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_dohead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_doline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_dparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_drhead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_drline();

            // dsprod is the last call gated by "D".
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))) ValidateTable_dsprod();

            // fasset begins thirteen consecutive Fixed Assets calls, fasset through ftrex, all
            // gated by that name or "F". Unlike the c and d ranges, no other module is mixed into
            // this run.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fasset();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fassex();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fasslc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fcatg();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fcfdta();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fgroup();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fgrpcf();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_finsr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_floc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fnoml();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_fparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_ftran();

            // ftrex ends Fixed Assets. Under {"F"} a cancellation raised during any of these
            // thirteen checks leaves the rest of the sequence unvisited apart from the cheap
            // ProcessCancelled test on each guard.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))) ValidateTable_ftrex();

            // habtrn starts the h-prefixed tables, most gated by Personnel with code "H". Four are
            // not: hpanal and hpparm use Purchase Ledger ("P"), and hparm and hsanal use Sales
            // Ledger ("S"). That leaves eighteen Personnel calls in the h range.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_habtrn();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hbenft();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hbhols();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hdiscp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hdttrn();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hethnc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hewpr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hjhtrn();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hjobs();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hmarrd();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hname();

            // hpanal is gated by Purchase Ledger, not Personnel. A {"Personnel"} filter skips it,
            // and a {"Purchase Ledger"} filter reaches it well before the p-prefixed tables that
            // make up most of that module.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_hpanal();

            // hparm is gated by Sales Ledger ("S") and sits between two Purchase Ledger calls.
            // Under {"S"} it runs while hpanal and hpparm on either side are skipped.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_hparm();

            // hpparm is the second Purchase Ledger table in the h range.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_hpparm();

            // hrparm returns to Personnel after the three ledger-gated calls.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hrparm();

            // hsanal is the second Sales Ledger table in the h range. With hparm, zpubhist and
            // zrcsl, it is one of four Sales Ledger calls that lie outside the s-prefixed run.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_hsanal();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hsltrn();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hsreas();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_htrain();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_htrtrn();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hwkpat();

            // hwpatd is the last Personnel call.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))) ValidateTable_hwpatd();

            // ialloc, ihead, iparm and itran are gated by Invoicing/SOP with code "I". The slash
            // is part of the module name string, so a filter must hold that same string, slash
            // included, to select them by name.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I"))) ValidateTable_ialloc();

            // idtab sits between two Invoicing/SOP calls but is gated by System and "Y".
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_idtab();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I"))) ValidateTable_ihead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I"))) ValidateTable_iparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I"))) ValidateTable_itran();

            // iwxhead and iwxtran use Web Xchange, whose code literal "\\" is a C# escape for a
            // single backslash character. To select them by code, a filter must contain that
            // one-character string, not two backslashes.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\"))) ValidateTable_iwxhead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\"))) ValidateTable_iwxtran();

            // jbhead starts nineteen consecutive Job Costing calls, jbhead through jwipr, all
            // gated by that name or "J".
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jbhead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jbline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jccode();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jccost();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jchead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jcline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jcntr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jctype();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jdept();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jehead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jeline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jphead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jpline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jrate();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jscon();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jsctr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jview();

            // jwipr ends Job Costing; no later guard tests "J".
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))) ValidateTable_jwipr();

            // lcprod through ltabl, thirteen consecutive calls, are gated by Edition with code
            // "9". This is the second numeric-character code after "4", and like "4" it is a
            // string compared as text.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_lcprod();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_ldefa();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_ldetl();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_ldocs();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_lelem();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_lihead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_litran();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_lmess();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_lphead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_lpline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_lsegm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_lsheet();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))) ValidateTable_ltabl();

            // nacnt opens the n-prefixed tables. Of their twenty-six calls, twenty-five are gated
            // by Nominal Ledger and "N"; the exception is nextid.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nacnt();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nbank();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nbudg();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nclndd();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nclndh();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_ncntr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_ndetail();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_ndetl();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_ndist();

            // nextid lies inside the Nominal Ledger run but is gated by System and "Y", so a {"N"}
            // filter skips it. Worked case: with IncludedModules = {"N"}, if ndist's check sets
            // ProcessCancelled, this guard fails at its first operand, as does every guard down to
            // zxchg. Only nacnt through ndist will have run.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_nextid();

            // nfact resumes Nominal Ledger after the System call.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nfact();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nhead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nhist();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_njmemo();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_njob();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nmrdet();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nmrep();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nmrhed();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nproj();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nrpkey();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nsubt();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_ntran();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_ntype();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nvat();

            // nview is the last Nominal Ledger call.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))) ValidateTable_nview();

            // palloc starts the p-prefixed tables, gated by Purchase Ledger ("P") except pdbufs
            // and pedufs. Together with hpanal and hpparm earlier, a {"P"} filter runs calls from
            // two separate parts of the sequence.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_palloc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_panal();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pcontattr();

            // pdbufs is one of only two calls gated by Reporter and code "R"; the other, pedufs,
            // follows after pdealloch and pdealloct.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Reporter") || IncludedModules.Contains("R"))) ValidateTable_pdbufs();

            // With IncludedModules = {"P", "R"}, the whole p range runs in order, because its only
            // non-Purchase calls are the two Reporter ones.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pdealloch();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pdealloct();

            // pedufs is the second and last Reporter call.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Reporter") || IncludedModules.Contains("R"))) ValidateTable_pedufs();

            // phead resumes Purchase Ledger and begins its longest unbroken stretch, which runs to
            // pview.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_phead();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_phist();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_plook();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pmatch();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pname();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pnoml();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pprfls();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_ppurch();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_preasn();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pterms();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_ptran();

            // pview ends Purchase Ledger; no later guard tests "P".
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))) ValidateTable_pview();

            // salloc begins the s-prefixed run. All twenty calls from salloc to swxsgrp are gated
            // by Sales Ledger ("S").
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_salloc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sanal();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_scontattr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sdealloch();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sdealloct();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_shist();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sladlett();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sladlopts();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_slcmacts();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_slook();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sname();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_snoml();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sprfls();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sreasn();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_ssale();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sterms();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_stran();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_sview();

            // swxsgrp closes the s run, but two more Sales Ledger calls, zpubhist and zrcsl, come
            // among the z tables.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_swxsgrp();

            // vcntry, vcomm and vlook are the three calls gated by Import Export and code "V".
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Import Export") || IncludedModules.Contains("V"))) ValidateTable_vcntry();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Import Export") || IncludedModules.Contains("V"))) ValidateTable_vcomm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Import Export") || IncludedModules.Contains("V"))) ValidateTable_vlook();

            // wbank starts the w-prefixed run. Of the fifty-nine calls from wbank to wview, all
            // but wcontacts are gated by Payroll ("W"), so a {"Payroll"} filter runs fifty-eight
            // of them.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wbank();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wcarp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wclndr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wcnvd();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wconf();

            // wcontacts is the only call gated by Email Payslips and code "*". The asterisk is a
            // plain one-character string here and has no wildcard meaning in the membership test.
            // A {"W"} filter skips this call, and a {"*"} filter runs it alone.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Email Payslips") || IncludedModules.Contains("*"))) ValidateTable_wcontacts();

            // wcrbnft resumes Payroll after the Email Payslips call.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wcrbnft();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wctrl();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wcvrlett();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wdept();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_weaos();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_webp60();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_weiarc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wenarc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wenic();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wenrol();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wepen();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wephld();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wesmp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wespp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wesqds();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wesspt();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wetxc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wfund();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wgarc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wggact();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wggaud();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wggeeh();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wggusr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wgonf();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wgrup();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_whist();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_whtran();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wmisc();

            // Payroll is the longest single-module run in the sequence. If cancellation is set
            // during wname's check, this method lets that call finish; every later guard then
            // fails at ProcessCancelled, so wnitb through zxchg are skipped without their filters
            // being read.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wname();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wnitb();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wnoml();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wnxtra();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wp32ea();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wp32py();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wp32tr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wparm();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpayd();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpaye();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpayec();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpayes();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpdept();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpngp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpnps();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpnpy();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wpnsc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wprof();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wscon();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wsqddt();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wsqdhr();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wssmp();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wsspt();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wtran();

            // wview is the last Payroll call.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))) ValidateTable_wview();

            // zcodat starts the z-prefixed tables: twenty-two calls split among System ("Y") with
            // fourteen, Sales Ledger ("S") with two and Web Xchange ("\\") with six, kept in
            // alphabetical order.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zcodat();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zcontacts();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zlock();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_znotes();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zpool();

            // zpubhist and zrcsl are Sales Ledger tables. With IncludedModules = {"Sales Ledger"},
            // the sequence runs hparm, hsanal, the twenty s tables and then these two, twenty-four
            // calls in all.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_zpubhist();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))) ValidateTable_zrcsl();

            // ztax returns to System after the two Sales Ledger calls.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_ztax();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zvonline();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zvtran();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zwxaudit();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zwximb();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zwximc();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zwximf();

            // zwximsdd and zwximsdh are Web Xchange calls among System ones. With iwxhead, iwxtran
            // and the four from zwximtse to zwxtskmp, they make up the eight calls a "\\" filter
            // selects.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\"))) ValidateTable_zwximsdd();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\"))) ValidateTable_zwximsdh();

            // zwximt is gated by System and sits between two groups of Web Xchange calls.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zwximt();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\"))) ValidateTable_zwximtse();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\"))) ValidateTable_zwximtsh();

            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\"))) ValidateTable_zwximtss();

            // zwxtskmp is the last Web Xchange call.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\"))) ValidateTable_zwxtskmp();

            // zxchg is the final call and is gated by System. After it the method returns without
            // reporting anything itself. Whether the run was cut short stays in
            // HealthCheckerFeedback.Result.ProcessCancelled, which this method reads before every
            // call but never sets.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_zxchg();

        }
    }
}
