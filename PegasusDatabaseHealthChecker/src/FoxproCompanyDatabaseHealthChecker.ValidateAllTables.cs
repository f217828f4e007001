/*
 * Selects which per-table validation routines run against the company database, and in what order,
 * through a fixed sequence of guarded calls with one call per table. Each guard reads two pieces
 * of shared state. The first is the ProcessCancelled flag on HealthCheckerFeedback.Result; once it
 * is true, every later call is skipped. The second is IncludedModules: when it is empty every
 * table runs, and otherwise a table runs only if IncludedModules holds that table's module name or
 * one-character module code. The calls follow table-name order, so each module's tables are spread
 * through the sequence and modules interleave wherever their table names do. The method returns
 * nothing and keeps no state of its own.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
    /// Visual foxpro implementation of Opera Database Health Checker for the Company
	/// </summary>
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Calls the validators one after another, each behind its own guard, with no loop and no
		/// separate table list, so the sequence of statements is itself the list of tables. Length
		/// is read on IncludedModules before any Contains call, so IncludedModules must be non-null
		/// whenever the cancellation flag is false; otherwise the first guard throws before any
		/// table is checked. An exception that escapes a validator ends this method at that call,
		/// and no later table is reached. Findings are not gathered here: this method only decides
		/// which calls happen and in what order.
		/// </summary>
		private void ValidateAllTables()
		{
			// Every guard has the same shape and is evaluated left to right with short-circuiting:
			// first the cancellation flag, then the empty test, then the two Contains tests. With
			// IncludedModules empty and no cancellation, the empty test is true, Contains is never
			// called, and aalog runs. With only "A", the empty test fails, Contains("Cashbook")
			// fails, Contains("A") succeeds, and aalog runs. With only "Y", both Contains tests
			// fail and aalog is skipped.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_aalog();
			// The cancellation flag is read again here instead of once at the top. A cancellation
			// recorded while aalog was being validated therefore already stops abatch from
			// starting. The same re-read comes before every call. This method never interrupts the
			// validator that is running; it only keeps the next one from starting, which limits
			// how far a run continues after a cancel.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_abatch();
			// The module strings are compared with the default ordinal string comparison, which is
			// case-sensitive. A selection holding "a" or "cashbook" therefore does not select
			// abbal or any other Cashbook table, because only "A" and "Cashbook" match here.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_abbal();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_abfunc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_abprms();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_absoft();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_accode();
			// A non-empty selection that matches no pair selects nothing at all. For example, with
			// IncludedModules holding only "Q", Length is 1, so the empty test fails. "Q" is not
			// among the names or codes on any guard, so every call is skipped and the method
			// returns having validated no table.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_admap();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_adpout();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_aentry();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_ahknam();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_ahpout();
			// Repeated entries change nothing. If IncludedModules holds "A" twice, or holds both
			// "A" and "Cashbook", each Contains test still returns true once per guard, and anoml,
			// like every guarded table, is validated at most once per call of this method.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_anoml();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_aparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_apname();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_arhead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_arline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_ascrln();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_ascrpt();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_astat();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_atran();
			// atype closes the run of Cashbook tables. The "Cashbook" name and the "A" code appear
			// only on the guards from aalog through atype. A selection of only "A" therefore
			// validates exactly these twenty-two tables, consecutively, and skips everything after
			// them.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")))
				ValidateTable_atype();
			// audlog and bacsseq are selected by "System" or "Y", not by the Cashbook pair, even
			// though they sit between the Cashbook and Stock Control tables. The System pair also
			// guards idtab, nextid and most of the z tables near the end. A selection of only "Y"
			// therefore jumps across the whole sequence and validates eighteen tables: audlog,
			// bacsseq, idtab, nextid, zcodat, zcontacts, zlock, znotes, zpool, ztax, zvonline,
			// zvtran, zwxaudit, zwximb, zwximc, zwximf, zwximt and zxchg.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_audlog();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_bacsseq();
			// cbatch starts the Stock Control tables, which are selected by "Stock Control" or
			// "C". Unlike the Cashbook tables, they are not contiguous: guards for Bill of
			// Materials, Stock Retro Report, Landed Costs and Gateway are interleaved among them
			// because the order follows table names. A selection of only "C" runs the twenty-five
			// Stock Control tables from cbatch to cware but skips chead, chval, cline, clndcg,
			// clndct, cnxtra, cstruc, ctxtra and cwcat.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cbatch();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cbatse();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_ccarr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_ccatg();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cdetl();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cdisc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cfact();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cghead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cgline();
			// Bill of Materials has its own pair, "Bill of Materials" or "B", which guards exactly
			// three tables: chead, cline and cstruc. A selection of only "C" does not reach them.
			// A selection of only "B" runs exactly those three tables, in that order, and skips
			// all the Stock Control tables between them.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Bill of Materials") || IncludedModules.Contains("B")))
				ValidateTable_chead();
			// chval is the only table guarded by the "Stock Retro Report" and "4" pair. The code
			// is the digit character held as a string, so the selection must hold the string "4";
			// nothing numeric is compared. A selection of only "4" validates chval and nothing
			// else.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Retro Report") || IncludedModules.Contains("4")))
				ValidateTable_chval();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Bill of Materials") || IncludedModules.Contains("B")))
				ValidateTable_cline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_clist();
			// clndcg is the first of four tables guarded by "Landed Costs" or "~": clndcg, clndct,
			// cnxtra and ctxtra. The tilde is an ordinary character to Contains and has no pattern
			// meaning. A selection needs both "C" and "~" to cover every c table that Stock
			// Control and Landed Costs guard between them.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~")))
				ValidateTable_clndcg();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~")))
				ValidateTable_clndct();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cmatch();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cname();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cnoml();
			// cnxtra returns to the Landed Costs pair after cname and cnoml, which use the Stock
			// Control pair. This back-and-forth between neighbouring guards is why a module's
			// tables cannot be found by scanning for a block; the guard beside each call is the
			// only thing that decides.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~")))
				ValidateTable_cnxtra();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_crhead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_crline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cserno();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_csplit();
			// cstruc is the third and last Bill of Materials table. With a selection of only "B",
			// the guards between cline and cstruc all fail their module tests and are passed over;
			// only their cancellation and empty tests are evaluated.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Bill of Materials") || IncludedModules.Contains("B")))
				ValidateTable_cstruc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cstwh();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_ctakepr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_ctitem();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_ctrack();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_ctran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~")))
				ValidateTable_ctxtra();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cview();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")))
				ValidateTable_cware();
			// cwcat is guarded by "Gateway" or "K", and no other table in the sequence uses that
			// pair. It therefore runs only under an empty selection or one that holds "Gateway" or
			// "K". A Stock Control selection passes over it even though it sits among the c
			// tables.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Gateway") || IncludedModules.Contains("K")))
				ValidateTable_cwcat();
			// dauth opens the Purchase Order Processing tables, which are selected by the long
			// name or by "D". The module has twelve tables: dauth, ddept, dmhead, dmline, dname,
			// dodoc, dohead, doline, dparm, drhead, drline and dsprod. dmhead and dmline sit
			// inside the long run of dm tables, which otherwise belong to Sales Pipeline
			// Management or Service Management. A selection of only "D" validates these twelve
			// tables and skips every other dm table.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_dauth();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_ddept();
			// dmactcont begins the dm tables, which switch between Sales Pipeline Management ("X")
			// and Service Management ("T") from one table to the next. A dm name prefix does not
			// show which selection reaches a table; only its guard decides.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmactcont();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmactiv();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmactres();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmacttype();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmaddr();
			// dmcallxs and dmcbal follow dmaddr but need "T" rather than "X". Each guard is
			// evaluated on its own, and nothing about a group carries over from one guard to the
			// next, so switching modules between neighbours costs nothing. A selection holding
			// both "X" and "T" runs every dm table except dmhead and dmline, which need "D".
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmcallxs();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmcbal();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmchanges();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmchglog();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmcmpet();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmcname();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmcomp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmcont();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmcontfld();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmcontgrp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmcontprps();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmcrmconf();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmcview();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmdept();
			// dmdocket begins a run of nine Service Management guards, dmdocket through dmfaults.
			// A selection of only "T" validates all nine in a row, and a selection of only "X"
			// skips all nine and next validates dmgroup.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmdocket();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmengarea();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmengskill();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmengteam();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmeqskill();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmeqtype();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmereg();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmestruc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmfaults();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmgroup();
			// dmhead is reached by "Purchase Order Processing" or "D", not by either dm module
			// pair. With a selection of only "X", dmgroup runs just before it, dmhead is skipped,
			// dmhelp and dmhelpeq are skipped because they need "T", and dmhewpr is the next table
			// validated.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_dmhead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmhelp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmhelpeq();
			// Cancellation example: if Result.ProcessCancelled becomes true while dmhelpeq is
			// being validated, this guard sees it and skips dmhewpr without evaluating the module
			// tests. Every remaining guard does the same, so the method runs to its end without
			// starting another validator. Nothing in this method resets the flag, so once it is
			// set it stays set for the rest of the call.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmhewpr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmhighkeys();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmid();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmimplock();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmindcat();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dminvcod();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmjobt();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmkeymap();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmknowl();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmlaptopcf();
			// dmline, like dmhead, belongs to the "D" selection. Because each guard carries its
			// own module pair, moving a table to another module means changing that table's guard
			// only; its position in the sequence stays tied to its name.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_dmline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmlocgrp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmnotes();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmothcat();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmoview();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmperitem();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmphase();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmphasedet();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmphasetpl();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmpriorty();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmprocprps();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmprodtype();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmreff();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmremlog();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmrlaptop();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmrsset();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmsamp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmsarea();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmschset();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmserv();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmservitem();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmservper();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmservtype();
			// dmsession is one of the Sales Pipeline Management tables scattered among the Service
			// Management run from dmrlaptop to dmslaprof. Under a selection of only "X", the calls
			// on either side of it are skipped and dmsession runs alone between them.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmsession();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmsgroup();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmskills();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmslaprof();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmspeccnd();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmsproj();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmsreason();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmsrvpo();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmsstage();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmstrn();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmstype();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmteams();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmtemplate();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmtran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")))
				ValidateTable_dmuserpref();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")))
				ValidateTable_dmxsory();
			// dname resumes the Purchase Order Processing tables after the dm tables. Every guard
			// from here through dsprod uses the "D" pair, so a selection of only "D" validates
			// these eight tables with no gaps.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_dname();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_dodoc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_dohead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_doline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_dparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_drhead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_drline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")))
				ValidateTable_dsprod();
			// fasset starts the Fixed Assets tables, selected by "Fixed Assets" or "F". The
			// thirteen tables from fasset to ftrex are contiguous and no other guard uses this
			// pair, so a selection of only "F" runs exactly this block.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fasset();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fassex();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fasslc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fcatg();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fcfdta();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fgroup();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fgrpcf();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_finsr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_floc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fnoml();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_fparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_ftran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")))
				ValidateTable_ftrex();
			// habtrn starts the Personnel tables, selected by "Personnel" or "H". The module has
			// eighteen tables spread across the h tables. Two Purchase Ledger tables and two Sales
			// Ledger tables break the run, so an "H" selection skips four guards in the middle of
			// the block.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_habtrn();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hbenft();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hbhols();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hdiscp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hdttrn();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hethnc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hewpr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hjhtrn();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hjobs();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hmarrd();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hname();
			// hpanal and hpparm belong to Purchase Ledger, and hparm and hsanal belong to Sales
			// Ledger, so the h tables split three ways. A selection of only "P" validates hpanal
			// and hpparm here as well as the p tables further on. A selection of only "S"
			// validates hparm and hsanal here.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_hpanal();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_hparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_hpparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hrparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_hsanal();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hsltrn();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hsreas();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_htrain();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_htrtrn();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hwkpat();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")))
				ValidateTable_hwpatd();
			// ialloc is guarded by "Invoicing/SOP" or "I". The slash is part of the name string
			// passed to Contains, so a selection that uses the name must spell it with the slash
			// and in the same case. ialloc, ihead, iparm and itran form this module; idtab between
			// them belongs to System.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I")))
				ValidateTable_ialloc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_idtab();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I")))
				ValidateTable_ihead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I")))
				ValidateTable_iparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I")))
				ValidateTable_itran();
			// iwxhead and iwxtran are guarded by "Web Xchange" or "\\". The second is a C# escaped
			// literal holding one backslash character, so the code to select is a single
			// backslash, not two. The same pair guards zwximsdd, zwximsdh, zwximtse, zwximtsh,
			// zwximtss and zwxtskmp near the end, which gives eight Web Xchange tables.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\")))
				ValidateTable_iwxhead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\")))
				ValidateTable_iwxtran();
			// jbhead starts the Job Costing tables, selected by "Job Costing" or "J". The nineteen
			// tables from jbhead to jwipr are contiguous and all use this pair.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jbhead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jbline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jccode();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jccost();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jchead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jcline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jcntr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jctype();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jdept();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jehead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jeline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jphead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jpline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jrate();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jscon();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jsctr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jview();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")))
				ValidateTable_jwipr();
			// lcprod starts thirteen contiguous l tables guarded by "Edition" or "9". As with "4",
			// the code is a digit held as a string. A selection of only "9" runs lcprod through
			// ltabl and nothing else.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_lcprod();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_ldefa();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_ldetl();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_ldocs();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_lelem();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_lihead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_litran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_lmess();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_lphead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_lpline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_lsegm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_lsheet();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")))
				ValidateTable_ltabl();
			// nacnt starts the Nominal Ledger tables, selected by "Nominal Ledger" or "N". The
			// module has twenty-five tables, from nacnt to nview.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nacnt();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nbank();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nbudg();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nclndd();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nclndh();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_ncntr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_ndetail();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_ndetl();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_ndist();
			// nextid sits among the Nominal Ledger tables but needs "System" or "Y". A selection
			// of only "N" passes over it, goes from ndist to nfact, and validates the twenty-five
			// nominal tables around it.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_nextid();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nfact();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nhead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nhist();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_njmemo();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_njob();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nmrdet();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nmrep();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nmrhed();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nproj();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nrpkey();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nsubt();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_ntran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_ntype();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nvat();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")))
				ValidateTable_nview();
			// palloc starts the Purchase Ledger p tables, selected by "Purchase Ledger" or "P".
			// Counting hpanal and hpparm earlier in the sequence, an "P"-only selection validates
			// twenty-one tables, and skips pdbufs and pedufs, which belong to Reporter.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_palloc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_panal();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pcontattr();
			// pdbufs and pedufs are the only tables guarded by "Reporter" or "R". A selection of
			// only "R" validates those two tables and skips all the Purchase Ledger tables around
			// them.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Reporter") || IncludedModules.Contains("R")))
				ValidateTable_pdbufs();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pdealloch();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pdealloct();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Reporter") || IncludedModules.Contains("R")))
				ValidateTable_pedufs();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_phead();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_phist();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_plook();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pmatch();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pname();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pnoml();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pprfls();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_ppurch();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_preasn();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pterms();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_ptran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")))
				ValidateTable_pview();
			// salloc starts the Sales Ledger s tables, selected by "Sales Ledger" or "S". There
			// are twenty tables from salloc to swxsgrp. Adding hparm, hsanal, zpubhist and zrcsl
			// from elsewhere in the sequence, a selection of only "S" validates twenty-four
			// tables.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_salloc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sanal();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_scontattr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sdealloch();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sdealloct();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_shist();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sladlett();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sladlopts();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_slcmacts();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_slook();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sname();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_snoml();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sparm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sprfls();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sreasn();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_ssale();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sterms();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_stran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_sview();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_swxsgrp();
			// vcntry, vcomm and vlook are the three tables guarded by "Import Export" or "V", and
			// no other guard uses that pair.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Import Export") || IncludedModules.Contains("V")))
				ValidateTable_vcntry();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Import Export") || IncludedModules.Contains("V")))
				ValidateTable_vcomm();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Import Export") || IncludedModules.Contains("V")))
				ValidateTable_vlook();
			// wbank starts the Payroll tables, selected by "Payroll" or "W". Fifty-eight of the w
			// calls use this pair. The only exception is wcontacts, so a selection of only "W"
			// covers every w table but that one.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wbank();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wcarp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wclndr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wcnvd();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wconf();
			// wcontacts is guarded by "Email Payslips" or "*". The asterisk is an ordinary
			// character to Contains and matches only itself, so it is not a wildcard that selects
			// every module. A "W"-only selection skips this table, and a selection of only "*"
			// validates it alone.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Email Payslips") || IncludedModules.Contains("*")))
				ValidateTable_wcontacts();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wcrbnft();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wctrl();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wcvrlett();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wdept();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_weaos();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_webp60();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_weiarc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wenarc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wenic();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wenrol();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wepen();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wephld();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wesmp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wespp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wesqds();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wesspt();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wetxc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wfund();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wgarc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wggact();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wggaud();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wggeeh();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wggusr();
			// The Payroll guards repeat the same two Contains tests on every call, and
			// IncludedModules is searched again each time because no result is cached between
			// guards. A change to IncludedModules made during the run would therefore affect the
			// guards that come after it.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wgonf();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wgrup();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_whist();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_whtran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wmisc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wname();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wnitb();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wnoml();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wnxtra();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wp32ea();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wp32py();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wp32tr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wparm();
			// A new table is added by inserting one more guarded call at its place in name order,
			// with the pair of strings copied from an existing guard of the same module. If either
			// string in a pair is misspelt, that table can still be selected through the other
			// string in the pair or by an empty selection.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpayd();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpaye();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpayec();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpayes();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpdept();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpngp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpnps();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpnpy();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wpnsc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wprof();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wscon();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wsqddt();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wsqdhr();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wssmp();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wsspt();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wtran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")))
				ValidateTable_wview();
			// zcodat starts the z tables. Most of them use the System pair, but two belong to
			// Sales Ledger and six to Web Xchange, so, as with the c and dm tables, the name
			// prefix does not decide the module.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zcodat();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zcontacts();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zlock();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_znotes();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zpool();
			// zpubhist and zrcsl are selected by "Sales Ledger" or "S" and are the last Sales
			// Ledger tables in the sequence. A selection of only "Y" passes over both and goes
			// from zpool to ztax.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_zpubhist();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")))
				ValidateTable_zrcsl();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_ztax();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zvonline();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zvtran();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zwxaudit();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zwximb();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zwximc();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zwximf();
			// zwximsdd and zwximsdh return to the Web Xchange pair, so a selection of only "\\"
			// resumes here after iwxtran. zwximf before them and zwximt after them belong to
			// System, which makes this end of the sequence alternate between the two modules.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\")))
				ValidateTable_zwximsdd();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\")))
				ValidateTable_zwximsdh();
			// zwximt is the only System table between the two Web Xchange runs. With a selection
			// of only "Y", it is validated right after zwximf, and the Web Xchange guards on
			// either side are skipped.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zwximt();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\")))
				ValidateTable_zwximtse();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\")))
				ValidateTable_zwximtsh();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\")))
				ValidateTable_zwximtss();
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains("\\")))
				ValidateTable_zwxtskmp();
			// zxchg is the last call. After it, or after its guard is skipped, the method returns.
			// A run that ended early because of cancellation and a run that finished every table
			// both end at this same point, so the method itself gives no signal of which happened;
			// only the cancellation flag that was read remains to show it.
			if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")))
				ValidateTable_zxchg();
		}
	}
}
