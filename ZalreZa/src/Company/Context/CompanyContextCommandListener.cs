/*
 * Rewrites the SQL text of each EF Core command before SQL Server runs it, putting real
 * expressions where placeholder columns stand. OnCommandExecuting tests the text for each known
 * placeholder name and passes every one it finds, with its SQL template, to ExpandCalculatedField.
 * That method fills any "<<alias-of<table>>>" tokens through GetTableAlias. FixCommandText then
 * cuts the text into select-list and FROM segments and hands each one to the string overload,
 * which puts each reference's own alias into "<<alias>>". The class has no fields, so the
 * DbCommand's CommandText is the only shared state, and each expansion reads the text the previous
 * one left. ExpandRequiredJoin, with GetTableJoinTextFromSql and GetMultiFieldJoinRegEx, finds a
 * table's FROM or JOIN clause by regex and inserts extra join text right after it.
 */
using ZalreZa.Helpers;
using Microsoft.Extensions.DiagnosticAdapter;
using Microsoft.EntityFrameworkCore.Diagnostics;
using System;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Text.RegularExpressions;


namespace ZalreZa.OData.Company.Context
{
    /// <summary>
    /// Rewrites EF Core SQL just before it is sent to SQL Server. Each placeholder column named
    /// "_Calculation_..." becomes an inline SQL expression over the row's real columns, so readable
    /// labels and fixed join values are computed in the database and never stored. The rewrite
    /// works on plain text, so it depends on EF Core's bracketed "[alias].[column]" and "FROM
    /// [table] AS [alias]" formatting.
    /// </summary>
    public class CompanyContextCommandListener
    {




        /// <summary>
        /// Microsoft.Extensions.DiagnosticAdapter binds this method to the EF Core event by the
        /// name in the attribute. It fills the arguments by matching parameter names to the event
        /// payload's property names, so renaming a parameter stops that argument from being
        /// supplied. The method has to change command.CommandText before returning, because
        /// execution continues as soon as it returns.
        /// </summary>
        [DiagnosticName("Microsoft.EntityFrameworkCore.Database.Command.CommandExecuting")]
        public void OnCommandExecuting(
            DbCommand command,
            DbCommandMethod executeMethod,
            Guid commandId,
            Guid connectionId,
            bool async,
            DateTimeOffset startTime)
        {
	    
            // Every placeholder follows the same pattern: a cheap Contains test, then a rewrite of
            // each "[alias].[placeholder]" reference. The matcher looks for "].[name]" with the
            // closing bracket, so a name that is a prefix of another (StatusDisplayText vs
            // PrnStatusDisplayText) is never rewritten by mistake. The checks are independent and
            // can be reordered.
            if (command.CommandText.Contains("_Calculation_enumdisplay_anoml_SourceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_anoml_SourceDisplayText",
                    "(CASE [<<alias>>].[ax_source] WHEN 'A' THEN 'CashBook' WHEN 'P' THEN 'Purchase' WHEN 'S' THEN 'Sales' WHEN 'W' THEN 'Payroll' ELSE '' END)");
            	    
            // Tests ax_done against '', 'A' and 'Y'. SQL Server ignores trailing spaces when
            // comparing strings with =, so an ax_done holding only blanks still matches '' and
            // reads 'Current'. A NULL matches no WHEN in a simple CASE and falls to the ELSE value
            // ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_anoml_TransferredDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_anoml_TransferredDisplayText",
                    "(CASE [<<alias>>].[ax_done] WHEN '' THEN 'Current' WHEN 'A' THEN 'Advanced' WHEN 'Y' THEN 'Done' ELSE '' END)");
            	    
            // Compares ae_type with the integers 1 to 8. A value of 5 reads 'Purchase Payment',
            // while 0, 9 or NULL reach ELSE and give an empty label.
            if (command.CommandText.Contains("_Calculation_enumdisplay_arhead_TypeOfEntryDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_arhead_TypeOfEntryDisplayText",
                    "(CASE [<<alias>>].[ae_type] WHEN (1) THEN 'Nominal Payment' WHEN (2) THEN 'Nominal Receipt' WHEN (3) THEN 'Sales Refund' WHEN (4) THEN 'Sales Receipt' WHEN (5) THEN 'Purchase Payment' WHEN (6) THEN 'Purchase Refund' WHEN (7) THEN 'Payroll Payment' WHEN (8) THEN 'Bank Transfer' ELSE '' END)");
            	    
            // Only 'D', 'M' and 'W' in ae_freq get a label. A blank ae_freq has no WHEN of its own
            // here, so it reads '' exactly like an unknown code.
            if (command.CommandText.Contains("_Calculation_enumdisplay_arhead_FrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_arhead_FrequencyDisplayText",
                    "(CASE [<<alias>>].[ae_freq] WHEN 'D' THEN 'Daily' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // Has the same eight labels as the arhead entry above but reads them from at_type, so
            // a row whose at_type is 8 reads 'Bank Transfer'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_atran_TypeOfEntryDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_atran_TypeOfEntryDisplayText",
                    "(CASE [<<alias>>].[at_type] WHEN (1) THEN 'Nominal Payment' WHEN (2) THEN 'Nominal Receipt' WHEN (3) THEN 'Sales Refund' WHEN (4) THEN 'Sales Receipt' WHEN (5) THEN 'Purchase Payment' WHEN (6) THEN 'Purchase Refund' WHEN (7) THEN 'Payroll Payment' WHEN (8) THEN 'Bank Transfer' ELSE '' END)");
            	    
            // ay_type 'R' reads 'Receipt' and 'T' reads 'Transfer'. Any other code, including
            // blank, gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_atype_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_atype_TypeDisplayText",
                    "(CASE [<<alias>>].[ay_type] WHEN 'P' THEN 'Payment' WHEN 'R' THEN 'Receipt' WHEN 'T' THEN 'Transfer' ELSE '' END)");
            	    
            // A joinfield placeholder becomes a constant rather than a CASE. The model can then
            // use it as one side of a join key and compare the other table's column to a fixed
            // value. An empty string literal here still has to be a quoted SQL string.
            if (command.CommandText.Contains("_Calculation_joinfield_cbatch_StockTraceableItem_fbdbb65c8efe437e85b41867ded6d4f7"))
                ExpandCalculatedField(command, "_Calculation_joinfield_cbatch_StockTraceableItem_fbdbb65c8efe437e85b41867ded6d4f7",
                    "''");
            	    
            // A second constant empty string. The template has no "<<alias>>" token, so every
            // reference becomes the same literal '' whatever its alias is.
            if (command.CommandText.Contains("_Calculation_joinfield_cbatch_StockTrackingOfItems_f9d7e0122a704ba0a080b351fcee7582"))
                ExpandCalculatedField(command, "_Calculation_joinfield_cbatch_StockTrackingOfItems_f9d7e0122a704ba0a080b351fcee7582",
                    "''");
            	    
            // Here a blank cd_status has its own label, 'Not Set', so only NULL or an unlisted
            // code produces the empty ELSE result.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cdetl_StatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cdetl_StatusDisplayText",
                    "(CASE [<<alias>>].[cd_status] WHEN '' THEN 'Not Set' WHEN 'A' THEN 'Added' WHEN 'E' THEN 'Edited' WHEN 'I' THEN 'Inserted' ELSE '' END)");
            	    
            // Has two codes only: cf_factdp 'D' reads 'Decimal' and 'F' reads 'Factor'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cfact_ForeignDecimalOrFactorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cfact_ForeignDecimalOrFactorDisplayText",
                    "(CASE [<<alias>>].[cf_factdp] WHEN 'D' THEN 'Decimal' WHEN 'F' THEN 'Factor' ELSE '' END)");
            	    
            // The codes can be several characters long ('DRCPT', 'DGRN', 'DPOP'). Because trailing
            // spaces are ignored in the comparison, 'DGRN' stored in a wider, space-padded column
            // still matches.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cghead_GrnOriginatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cghead_GrnOriginatorDisplayText",
                    "(CASE [<<alias>>].[ch_creator] WHEN '' THEN 'Direct Receipt' WHEN 'DRCPT' THEN 'Direct Receipts' WHEN 'DGRN' THEN 'GRN Receipts' WHEN 'DPOP' THEN 'POP Receipts' ELSE '' END)");
            	    
            // Uses the same mapping as the cghead entry above, read from ci_creator. Blank reads
            // 'Direct Receipt' and 'DRCPT' reads 'Direct Receipts'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cgline_GrnOriginatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cgline_GrnOriginatorDisplayText",
                    "(CASE [<<alias>>].[ci_creator] WHEN '' THEN 'Direct Receipt' WHEN 'DRCPT' THEN 'Direct Receipts' WHEN 'DGRN' THEN 'GRN Receipts' WHEN 'DPOP' THEN 'POP Receipts' ELSE '' END)");
            	    
            // cx_wostat has five codes. 'W' reads 'WIP' and blank reads 'Not Set'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_chead_StatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_chead_StatusDisplayText",
                    "(CASE [<<alias>>].[cx_wostat] WHEN '' THEN 'Not Set' WHEN 'A' THEN 'Allocated' WHEN 'C' THEN 'Completed' WHEN 'O' THEN 'Ordered' WHEN 'W' THEN 'WIP' ELSE '' END)");
            	    
            // Symbols act as codes here. '+' gives 'expandable', '-' gives 'expanded' and blank
            // gives 'fixed', so a NULL cy_subassm is the only way to get ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cline_SubAssemblyFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cline_SubAssemblyFlagDisplayText",
                    "(CASE [<<alias>>].[cy_subassm] WHEN '+' THEN 'expandable' WHEN '-' THEN 'expanded' WHEN '' THEN 'fixed' ELSE '' END)");
            	    
            // clc_method 1, 2 and 3 each get a label. Any other number gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_clndct_CalcMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_clndct_CalcMethodDisplayText",
                    "(CASE [<<alias>>].[clc_method] WHEN (1) THEN 'Fixed Value.' WHEN (2) THEN 'Agg. Cost Percentage' WHEN (3) THEN 'Percentage of Line Value.' ELSE '' END)");
            	    
            // CAST of a bare 1 to decimal gives SQL Server's default decimal(18,0), matching a
            // numeric key column on the joined side instead of an int literal.
            if (command.CommandText.Contains("_Calculation_joinfield_clndct_StockNameExtras_77f224e2329945608ce079f1b7959fcc"))
                ExpandCalculatedField(command, "_Calculation_joinfield_clndct_StockNameExtras_77f224e2329945608ce079f1b7959fcc",
                    "CAST ((1) AS decimal)");
            	    
            // Gives the same decimal constant as the entry above. When both placeholders appear in
            // one query, each is expanded on its own pass over the text.
            if (command.CommandText.Contains("_Calculation_joinfield_clndct_StockTransactionExtras_be48c1fc04a0434aa56a173662c8bfae"))
                ExpandCalculatedField(command, "_Calculation_joinfield_clndct_StockTransactionExtras_be48c1fc04a0434aa56a173662c8bfae",
                    "CAST ((1) AS decimal)");
            	    
            // Unlike the yes/no flags, blank and 'N' give different labels here: '' reads 'Never
            // used' and 'N' reads 'Formerly used'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cname_GatewayFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cname_GatewayFlagDisplayText",
                    "(CASE [<<alias>>].[cn_estore] WHEN '' THEN 'Never used' WHEN 'Y' THEN 'Currently used' WHEN 'N' THEN 'Formerly used' ELSE '' END)");
            	    
            // cx_type has eleven letter codes. The name cx_type also appears in other templates,
            // but each reference takes its own alias, so each one resolves against its own table.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cnoml_StockTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cnoml_StockTypeDisplayText",
                    "(CASE [<<alias>>].[cx_type] WHEN 'A' THEN 'Allocation' WHEN 'D' THEN 'Deallocation' WHEN 'I' THEN 'Issue' WHEN 'J' THEN 'Adjustment' WHEN 'N' THEN 'Negative stock' WHEN 'O' THEN 'Order' WHEN 'R' THEN 'Receipt' WHEN 'T' THEN 'Return to stock' WHEN 'V' THEN 'Return to vendor' WHEN 'W' THEN 'Waste' WHEN 'X' THEN 'Transfer' ELSE '' END)");
            	    
            // Both blank and 'N' in cx_done read 'No'. Only 'Y' reads 'Yes'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cnoml_TransferredDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cnoml_TransferredDisplayText",
                    "(CASE [<<alias>>].[cx_done] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // SUBSTRING is 1-based: (x, 1, 4) takes the first four characters. For 'ABCDEFG' it
            // yields 'ABCD'. A value shorter than 4 characters is returned whole, not padded.
            if (command.CommandText.Contains("_Calculation_joinfield_cnxtra_StockLandedCostType_3b3457cbb7b545afb944cd3c3930a03b"))
                ExpandCalculatedField(command, "_Calculation_joinfield_cnxtra_StockLandedCostType_3b3457cbb7b545afb944cd3c3930a03b",
                    "SUBSTRING([<<alias>>].[cnx_code01], 1, 4)");
            	    
            // cp_bomlev 'B', 'H' and 'T' map to three level labels. Any other code, including
            // blank, gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cparm_BomIssueLevelDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cparm_BomIssueLevelDisplayText",
                    "(CASE [<<alias>>].[cp_bomlev] WHEN 'B' THEN 'Bottom level' WHEN 'H' THEN 'Highest level' WHEN 'T' THEN 'Top level' ELSE '' END)");
            	    
            // cp_bmisal 'A', 'I' and 'O' each get a long label. A blank value reads ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cparm_BomIssueAllocDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cparm_BomIssueAllocDisplayText",
                    "(CASE [<<alias>>].[cp_bmisal] WHEN 'A' THEN 'Allocate stock on creation Works Order' WHEN 'I' THEN 'issue stock to WIP on creation of Works Order' WHEN 'O' THEN 'Order on creation of Works Order' ELSE '' END)");
            	    
            // cp_bmjccst is compared as an integer from 1 to 3. For example, 2 reads 'Material
            // cost price'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cparm_BomCostingCostDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cparm_BomCostingCostDisplayText",
                    "(CASE [<<alias>>].[cp_bmjccst] WHEN (1) THEN 'Stock items cost price' WHEN (2) THEN 'Material cost price' WHEN (3) THEN 'Total of material and labour price.' ELSE '' END)");
            	    
            // cp_asgnrct 1 to 3 each get a prompt label. 0 or NULL gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_cparm_PromptAssignmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_cparm_PromptAssignmentDisplayText",
                    "(CASE [<<alias>>].[cp_asgnrct] WHEN (1) THEN 'Dont Prompt' WHEN (2) THEN 'Prompt for Assignment' WHEN (3) THEN 'Dont Prompt but Assign Direct' ELSE '' END)");
            	    
            // A constant empty string key, with no alias involved in the result.
            if (command.CommandText.Contains("_Calculation_joinfield_cserno_StockTraceableItem_5c842ee4c9374d7ba126a6208efd40db"))
                ExpandCalculatedField(command, "_Calculation_joinfield_cserno_StockTraceableItem_5c842ee4c9374d7ba126a6208efd40db",
                    "''");
            	    
            // The same constant '' as the entry above, for a second placeholder name.
            if (command.CommandText.Contains("_Calculation_joinfield_cserno_StockTrackingOfItems_162d01f0f1ad4257ad72fb7d385d0dd5"))
                ExpandCalculatedField(command, "_Calculation_joinfield_cserno_StockTrackingOfItems_162d01f0f1ad4257ad72fb7d385d0dd5",
                    "''");
            	    
            // ctk_cost 1 reads 'Std/Avg' and 2 reads 'LAST'. Nothing else gets a label.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ctakepr_CostBasisDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ctakepr_CostBasisDisplayText",
                    "(CASE [<<alias>>].[ctk_cost] WHEN (1) THEN 'Std/Avg' WHEN (2) THEN 'LAST' ELSE '' END)");
            	    
            // Uses the same eleven codes and labels as the cnoml stock type entry, read from
            // ck_cttype.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ctrack_TransactionTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ctrack_TransactionTypeDisplayText",
                    "(CASE [<<alias>>].[ck_cttype] WHEN 'A' THEN 'Allocation' WHEN 'D' THEN 'Deallocation' WHEN 'I' THEN 'Issue' WHEN 'J' THEN 'Adjustment' WHEN 'N' THEN 'Negative stock' WHEN 'O' THEN 'Order' WHEN 'R' THEN 'Receipt' WHEN 'T' THEN 'Return to stock' WHEN 'V' THEN 'Return to vendor' WHEN 'W' THEN 'Waste' WHEN 'X' THEN 'Transfer' ELSE '' END)");
            	    
            // Same four-character prefix rule as the other SUBSTRING joinfields: 'WH01XYZ' gives
            // 'WH01'.
            if (command.CommandText.Contains("_Calculation_joinfield_ctrack_StockPerWarehouse_6ce67c74babe4be79e25950fea1dc67c"))
                ExpandCalculatedField(command, "_Calculation_joinfield_ctrack_StockPerWarehouse_6ce67c74babe4be79e25950fea1dc67c",
                    "SUBSTRING([<<alias>>].[ck_cwref], 1, 4)");
            	    
            // Uses the same codes as the ctrack list, except that 'W' reads 'Discarded' here
            // rather than 'Waste'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ctran_TransTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ctran_TransTypeDisplayText",
                    "(CASE [<<alias>>].[ct_type] WHEN 'A' THEN 'Allocation' WHEN 'D' THEN 'Deallocation' WHEN 'I' THEN 'Issue' WHEN 'J' THEN 'Adjustment' WHEN 'N' THEN 'Negative stock' WHEN 'O' THEN 'Order' WHEN 'R' THEN 'Receipt' WHEN 'T' THEN 'Return to stock' WHEN 'V' THEN 'Return to vendor' WHEN 'W' THEN 'Discarded' WHEN 'X' THEN 'Transfer' ELSE '' END)");
            	    
            // Another CAST of 1 to decimal, giving a fixed numeric key value.
            if (command.CommandText.Contains("_Calculation_joinfield_ctran_StockTransactionExtras_f60ea57a732346c1aed3c4b3d89b4fbc"))
                ExpandCalculatedField(command, "_Calculation_joinfield_ctran_StockTransactionExtras_f60ea57a732346c1aed3c4b3d89b4fbc",
                    "CAST ((1) AS decimal)");
            	    
            // Takes the first four characters of ctx_code01, so 'ABCDEF' gives 'ABCD'.
            if (command.CommandText.Contains("_Calculation_joinfield_ctxtra_StockLandedCostType_27e56b23f31d40e4bdbf72c3fcf5b593"))
                ExpandCalculatedField(command, "_Calculation_joinfield_ctxtra_StockLandedCostType_27e56b23f31d40e4bdbf72c3fcf5b593",
                    "SUBSTRING([<<alias>>].[ctx_code01], 1, 4)");
            	    
            // The column is named plainly frequency, with no prefix. It is still written as
            // [alias].[frequency], so it stays unambiguous in a join. Codes 1 to 5 run from 'Once'
            // to 'Yearly'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dmactiv_FrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dmactiv_FrequencyDisplayText",
                    "(CASE [<<alias>>].[frequency] WHEN (1) THEN 'Once' WHEN (2) THEN 'Daily' WHEN (3) THEN 'Weekly' WHEN (4) THEN 'Monthly' WHEN (5) THEN 'Yearly' ELSE '' END)");
            	    
            // nemailopt has two codes, 1 and 2. Any other value gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dmactiv_SendEmailOptionDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dmactiv_SendEmailOptionDisplayText",
                    "(CASE [<<alias>>].[nemailopt] WHEN (1) THEN 'All Contacts' WHEN (2) THEN 'Internal Contacts Only' ELSE '' END)");
            	    
            // callstatus 1 to 6. For example, 4 reads 'Travelling'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dmactiv_CallStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dmactiv_CallStatusDisplayText",
                    "(CASE [<<alias>>].[callstatus] WHEN (1) THEN 'Accepted' WHEN (2) THEN 'Rejected' WHEN (3) THEN 'Planned' WHEN (4) THEN 'Travelling' WHEN (5) THEN 'Working' WHEN (6) THEN 'Completed' ELSE '' END)");
            	    
            // The parentheses and '&' inside the quoted labels are string text. They do not
            // disturb the parentheses of the surrounding CASE.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dmacttype_SchedulingOptionDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dmacttype_SchedulingOptionDisplayText",
                    "(CASE [<<alias>>].[schdopt] WHEN (1) THEN 'Do not schedule activities of this type' WHEN (2) THEN 'Schedule as appointment' WHEN (3) THEN 'Schedule as task' WHEN (4) THEN 'Schedule as meeting request (internal & external)' WHEN (5) THEN 'Schedule as meeting request (internal only)' ELSE '' END)");
            	    
            // The '*' and '+' inside the labels are literal text. For example, 4 reads '(Employee
            // Hourly Cost * Duration) + Fixed Cost'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dmacttype_CostingOptionDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dmacttype_CostingOptionDisplayText",
                    "(CASE [<<alias>>].[costopt] WHEN (1) THEN 'No Cost' WHEN (2) THEN 'Fixed Cost' WHEN (3) THEN 'Employee Hourly Cost * Duration' WHEN (4) THEN '(Employee Hourly Cost * Duration) + Fixed Cost' WHEN (5) THEN 'Cost Specifed at Billing Stage' WHEN (6) THEN 'Cost Per * Quantity Entered' WHEN (7) THEN 'Stock Cost * Quantity Entered' ELSE '' END)");
            	    
            // chargeopt runs from 1 to 12. Code 8 reads 'Not Used', and 13 or NULL gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dmacttype_ChargingOptionDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dmacttype_ChargingOptionDisplayText",
                    "(CASE [<<alias>>].[chargeopt] WHEN (1) THEN 'Not Chargeable' WHEN (2) THEN 'Fixed Charge' WHEN (3) THEN 'Charged at Cost' WHEN (4) THEN 'Cost + Percentage Uplift' WHEN (5) THEN 'Cost + Fixed Charge' WHEN (6) THEN 'Fixed Hourly Rate * Duration' WHEN (7) THEN 'Specified at billing' WHEN (8) THEN 'Not Used' WHEN (9) THEN 'Charge per * quantity' WHEN (10) THEN 'Employee hourly charge * duration' WHEN (11) THEN 'Stock/SOP selling price * quantity' WHEN (12) THEN 'Customer hourly charge * duration' ELSE '' END)");
            	    
            // noptcont 1 to 3 map to three contact labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dmcont_ContactOptionDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dmcont_ContactOptionDisplayText",
                    "(CASE [<<alias>>].[noptcont] WHEN (1) THEN 'Accounts Contact' WHEN (2) THEN 'Order Contact' WHEN (3) THEN 'Other Contact' ELSE '' END)");
            	    
            // dc_onorder includes 0 ('Not on Order') in its list, so only values outside 0 to 4,
            // or NULL, give ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dodoc_OnOrderDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dodoc_OnOrderDisplayText",
                    "(CASE [<<alias>>].[dc_onorder] WHEN (0) THEN 'Not on Order' WHEN (1) THEN 'Progress' WHEN (2) THEN 'Ordered' WHEN (3) THEN 'P/Progressed' WHEN (4) THEN 'Purchase Ordered' ELSE '' END)");
            	    
            // dc_prnstat has six codes. A blank value reads 'Not Printed' and 'S' reads 'Viewed'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dodoc_PrintStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dodoc_PrintStatusDisplayText",
                    "(CASE [<<alias>>].[dc_prnstat] WHEN '' THEN 'Not Printed' WHEN 'E' THEN 'Emailed' WHEN 'F' THEN 'File' WHEN 'P' THEN 'Printed' WHEN 'R' THEN 'RePrinted' WHEN 'S' THEN 'Viewed' ELSE '' END)");
            	    
            // The template is identical to the dodoc entry. The alias taken from each reference
            // decides which table's dc_prnstat is read.
            if (command.CommandText.Contains("_Calculation_enumdisplay_dohead_PrintStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_dohead_PrintStatusDisplayText",
                    "(CASE [<<alias>>].[dc_prnstat] WHEN '' THEN 'Not Printed' WHEN 'E' THEN 'Emailed' WHEN 'F' THEN 'File' WHEN 'P' THEN 'Printed' WHEN 'R' THEN 'RePrinted' WHEN 'S' THEN 'Viewed' ELSE '' END)");
            	    
            // Unlike dodoc, dh_onorder has no WHEN for 0, so a zero value reads ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_drhead_OnOrderDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_drhead_OnOrderDisplayText",
                    "(CASE [<<alias>>].[dh_onorder] WHEN (1) THEN 'Progress' WHEN (2) THEN 'Ordered' WHEN (3) THEN 'P/Progressed' WHEN (4) THEN 'Purchase Ordered' ELSE '' END)");
            	    
            // Maps the same 1 to 4 as drhead, read from dl_onorder. A zero value also reads ''
            // here.
            if (command.CommandText.Contains("_Calculation_enumdisplay_drline_OnOrderDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_drline_OnOrderDisplayText",
                    "(CASE [<<alias>>].[dl_onorder] WHEN (1) THEN 'Progress' WHEN (2) THEN 'Ordered' WHEN (3) THEN 'P/Progressed' WHEN (4) THEN 'Purchase Ordered' ELSE '' END)");
            	    
            // fa_status has six letter codes. For example, 'F' reads 'Fully Depreciated'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_fasset_StatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_fasset_StatusDisplayText",
                    "(CASE [<<alias>>].[fa_status] WHEN 'D' THEN 'Disposed' WHEN 'F' THEN 'Fully Depreciated' WHEN 'L' THEN 'Live' WHEN 'N' THEN 'New' WHEN 'R' THEN 'Renumbered' WHEN 'U' THEN 'Unallocated' ELSE '' END)");
            	    
            // fa_depmeth 1 to 5. A 0 is not listed and gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_fasset_DeprMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_fasset_DeprMethodDisplayText",
                    "(CASE [<<alias>>].[fa_depmeth] WHEN (1) THEN 'Straight Line Percentage' WHEN (2) THEN 'Straight Line Amount' WHEN (3) THEN 'Reducing Balanceance' WHEN (4) THEN 'Immediate Write Down' WHEN (5) THEN 'Manual' ELSE '' END)");
            	    
            // fa_purtype has five codes. 'O' reads 'Other' and blank reads ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_fasset_PurchaseTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_fasset_PurchaseTypeDisplayText",
                    "(CASE [<<alias>>].[fa_purtype] WHEN 'C' THEN 'Company Owned' WHEN 'F' THEN 'Finance Lease' WHEN 'H' THEN 'HP And Lease Purchase' WHEN 'L' THEN 'Operating Lease' WHEN 'O' THEN 'Other' ELSE '' END)");
            	    
            // Uses the same five method labels as the fasset entry, read from fc_depmeth.
            if (command.CommandText.Contains("_Calculation_enumdisplay_fcatg_DepreciationMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_fcatg_DepreciationMethodDisplayText",
                    "(CASE [<<alias>>].[fc_depmeth] WHEN (1) THEN 'Straight Line Percentage' WHEN (2) THEN 'Straight Line Amount' WHEN (3) THEN 'Reducing Balanceance' WHEN (4) THEN 'Immediate Write Down' WHEN (5) THEN 'Manual' ELSE '' END)");
            	    
            // Uses the same three codes as the anoml transferred entry, read from fx_done, so
            // blank reads 'Current'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_fnoml_TransferredDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_fnoml_TransferredDisplayText",
                    "(CASE [<<alias>>].[fx_done] WHEN '' THEN 'Current' WHEN 'A' THEN 'Advanced' WHEN 'Y' THEN 'Done' ELSE '' END)");
            	    
            // ft_type has ten codes. 'P' reads 'Period Depreciation' and 'Y' reads 'Previous Years
            // Adjustment'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ftran_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ftran_TypeDisplayText",
                    "(CASE [<<alias>>].[ft_type] WHEN 'A' THEN 'Addition' WHEN 'D' THEN 'Depreciation Allocation' WHEN 'E' THEN 'Depreciation Allocation on Disposed Item' WHEN 'M' THEN 'Renumber' WHEN 'O' THEN 'Override' WHEN 'P' THEN 'Period Depreciation' WHEN 'R' THEN 'Revalue' WHEN 'S' THEN 'Disposal' WHEN 'T' THEN 'Transfer' WHEN 'Y' THEN 'Previous Years Adjustment' ELSE '' END)");
            	    
            // Uses the same letters as ftran, but 'E' and 'Y' carry different labels in this list.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ftrex_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ftrex_TypeDisplayText",
                    "(CASE [<<alias>>].[fr_type] WHEN 'A' THEN 'Addition' WHEN 'D' THEN 'Depreciation Allocation' WHEN 'E' THEN 'Depr. Allocation on Disposed or Prev Year Adj' WHEN 'M' THEN 'Renumber' WHEN 'O' THEN 'Override' WHEN 'P' THEN 'Period Depreciation' WHEN 'R' THEN 'Revalue' WHEN 'S' THEN 'Disposal' WHEN 'T' THEN 'Transfer' WHEN 'Y' THEN 'Previous Year Adj' ELSE '' END)");
            	    
            // fd_depmeth adds 0 ('Not set'), and here 5 reads 'Manual Per Period'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ftrex_DifDeprMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ftrex_DifDeprMethodDisplayText",
                    "(CASE [<<alias>>].[fd_depmeth] WHEN (0) THEN 'Not set' WHEN (1) THEN 'Straight Line Percentage' WHEN (2) THEN 'Straight Line Amount' WHEN (3) THEN 'Reducing Balanceance' WHEN (4) THEN 'Immediate Write Down' WHEN (5) THEN 'Manual Per Period' ELSE '' END)");
            	    
            // Uses the same six-value list as the entry above, read from fr_depmeth.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ftrex_OrgDeprMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ftrex_OrgDeprMethodDisplayText",
                    "(CASE [<<alias>>].[fr_depmeth] WHEN (0) THEN 'Not set' WHEN (1) THEN 'Straight Line Percentage' WHEN (2) THEN 'Straight Line Amount' WHEN (3) THEN 'Reducing Balanceance' WHEN (4) THEN 'Immediate Write Down' WHEN (5) THEN 'Manual Per Period' ELSE '' END)");
            	    
            // Both 0 and 1 read 'Not applicable'. Codes 2 to 7 each have their own fuel label.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hbenft_Car1FuelTypeSectionFDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hbenft_Car1FuelTypeSectionFDisplayText",
                    "(CASE [<<alias>>].[hf_f1ft12] WHEN (0) THEN 'Not applicable' WHEN (1) THEN 'Not applicable' WHEN (2) THEN 'Diesel cars' WHEN (3) THEN 'All other cars' WHEN (4) THEN 'Electric' WHEN (5) THEN 'Bi-Fuel' WHEN (6) THEN 'Conv or Older' WHEN (7) THEN 'No Fuel' ELSE '' END)");
            	    
            // The same mapping for hf_f2ft12. A query that selects all three car placeholders runs
            // three separate rewrites of the text.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hbenft_Car2FuelTypeSectionFDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hbenft_Car2FuelTypeSectionFDisplayText",
                    "(CASE [<<alias>>].[hf_f2ft12] WHEN (0) THEN 'Not applicable' WHEN (1) THEN 'Not applicable' WHEN (2) THEN 'Diesel cars' WHEN (3) THEN 'All other cars' WHEN (4) THEN 'Electric' WHEN (5) THEN 'Bi-Fuel' WHEN (6) THEN 'Conv or Older' WHEN (7) THEN 'No Fuel' ELSE '' END)");
            	    
            // The same mapping again for hf_f3ft12.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hbenft_Car3FuelTypeSectionFDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hbenft_Car3FuelTypeSectionFDisplayText",
                    "(CASE [<<alias>>].[hf_f3ft12] WHEN (0) THEN 'Not applicable' WHEN (1) THEN 'Not applicable' WHEN (2) THEN 'Diesel cars' WHEN (3) THEN 'All other cars' WHEN (4) THEN 'Electric' WHEN (5) THEN 'Bi-Fuel' WHEN (6) THEN 'Conv or Older' WHEN (7) THEN 'No Fuel' ELSE '' END)");
            	    
            // pa_trtype 'I' reads 'Invoice' and 'C' reads 'Cr.Note'. Nothing else is labelled.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hpanal_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hpanal_TypeDisplayText",
                    "(CASE [<<alias>>].[pa_trtype] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' ELSE '' END)");
            	    
            // A blank or 'N' pa_advance reads 'No', and 'Y' reads 'Yes'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hpanal_AdvancedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hpanal_AdvancedDisplayText",
                    "(CASE [<<alias>>].[pa_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // pa_adjsv 0, 1 and 2 map to three adjustment labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hpanal_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hpanal_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[pa_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement Discount VAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // Uses the invoice/credit mapping from the hpanal entry, read from sa_trtype.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hsanal_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hsanal_TypeDisplayText",
                    "(CASE [<<alias>>].[sa_trtype] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' ELSE '' END)");
            	    
            // A blank or 'N' sa_advance reads 'No', and 'Y' reads 'Yes'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hsanal_AdvancedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hsanal_AdvancedDisplayText",
                    "(CASE [<<alias>>].[sa_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // sa_adjsv 0 to 2. Any value of 3 or more gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_hsanal_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_hsanal_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[sa_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement DiscountountVAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // ih_ignore has ten codes. Blank and 'N' both read 'No', while 'H' reads 'Half
            // yearly'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ihead_IgnoreDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ihead_IgnoreDisplayText",
                    "(CASE [<<alias>>].[ih_ignore] WHEN '' THEN 'No' WHEN 'A' THEN 'Annually' WHEN 'D' THEN 'Daily' WHEN 'E' THEN 'Enable' WHEN 'H' THEN 'Half yearly' WHEN 'M' THEN 'Monthly' WHEN 'N' THEN 'No' WHEN 'Q' THEN 'Quarterly' WHEN 'W' THEN 'Weekly' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The WHEN order is not alphabetical, but each code is distinct, so the order changes
            // no result. For example, 'D' reads 'Delivery Note'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ihead_StatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ihead_StatusDisplayText",
                    "(CASE [<<alias>>].[ih_docstat] WHEN 'U' THEN 'Document' WHEN 'Q' THEN 'Quote' WHEN 'P' THEN 'proforma' WHEN 'O' THEN 'Order' WHEN 'D' THEN 'Delivery Note' WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Credit Note' ELSE '' END)");
            	    
            // ih_prtstat has no blank entry, so a blank value reads '' rather than 'Not Printed'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ihead_PrnStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ihead_PrnStatusDisplayText",
                    "(CASE [<<alias>>].[ih_prtstat] WHEN 'E' THEN 'Edited' WHEN 'N' THEN 'Not Printed' WHEN 'P' THEN 'Printed' ELSE '' END)");
            	    
            // ih_origin 0 to 5. Code 0 has a label, so only values above 5 or NULL give ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ihead_DocumentOriginDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ihead_DocumentOriginDisplayText",
                    "(CASE [<<alias>>].[ih_origin] WHEN (0) THEN 'Invoicing/Sales Order Processing' WHEN (1) THEN 'External' WHEN (2) THEN 'Job Costing' WHEN (3) THEN 'CRM Worksheets' WHEN (4) THEN 'CRM Contract Periods' WHEN (5) THEN 'Sales App' ELSE '' END)");
            	    
            // ip_save 'A', 'F', 'M' and 'N' map to four stock options.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_SaveInvoicesDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_SaveInvoicesDisplayText",
                    "(CASE [<<alias>>].[ip_save] WHEN 'A' THEN 'All' WHEN 'F' THEN 'Free Stock' WHEN 'M' THEN 'Minimum Stock' WHEN 'N' THEN 'None' ELSE '' END)");
            	    
            // ip_updst 'D' reads 'Delivery Note' and 'I' reads 'Invoice'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_UpdateStockDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_UpdateStockDisplayText",
                    "(CASE [<<alias>>].[ip_updst] WHEN 'D' THEN 'Delivery Note' WHEN 'I' THEN 'Invoice' ELSE '' END)");
            	    
            // A yes/no flag where a blank or 'N' ip_showsp reads 'No' and 'Y' reads 'Yes'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ShowSellingPriceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ShowSellingPriceDisplayText",
                    "(CASE [<<alias>>].[ip_showsp] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The same yes/no mapping for ip_adar.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_AdditionalDateRefDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_AdditionalDateRefDisplayText",
                    "(CASE [<<alias>>].[ip_adar] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The same yes/no mapping for ip_picking. A lowercase 'y' matching depends on the
            // column's collation.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_PickingIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_PickingIndicatorDisplayText",
                    "(CASE [<<alias>>].[ip_picking] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_delivry. Several of these iparm flags can sit in one
            // SELECT, and each is rewritten on its own pass.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_DeliveryProcessDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_DeliveryProcessDisplayText",
                    "(CASE [<<alias>>].[ip_delivry] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_all2pik.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_PickingAfterAllocsDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_PickingAfterAllocsDisplayText",
                    "(CASE [<<alias>>].[ip_all2pik] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_cnor2dl.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ConsolidateOrdersDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ConsolidateOrdersDisplayText",
                    "(CASE [<<alias>>].[ip_cnor2dl] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_cndl2in.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ConsolidateDeliveryDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ConsolidateDeliveryDisplayText",
                    "(CASE [<<alias>>].[ip_cndl2in] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_cnor2in.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ConsolidateOrdersToInvoiceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ConsolidateOrdersToInvoiceDisplayText",
                    "(CASE [<<alias>>].[ip_cnor2in] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_showcst.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ShowCostMarginDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ShowCostMarginDisplayText",
                    "(CASE [<<alias>>].[ip_showcst] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_restric.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_AvailableAllocateDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_AvailableAllocateDisplayText",
                    "(CASE [<<alias>>].[ip_restric] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_immedpr.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_PrintImmediatelyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_PrintImmediatelyDisplayText",
                    "(CASE [<<alias>>].[ip_immedpr] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_headfir.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ProcessHeaderFirstDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ProcessHeaderFirstDisplayText",
                    "(CASE [<<alias>>].[ip_headfir] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_stkmemo.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_StockMemosOnScrDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_StockMemosOnScrDisplayText",
                    "(CASE [<<alias>>].[ip_stkmemo] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_autoext.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_AutoExtensionDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_AutoExtensionDisplayText",
                    "(CASE [<<alias>>].[ip_autoext] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_forceal.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ForceOrdersDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ForceOrdersDisplayText",
                    "(CASE [<<alias>>].[ip_forceal] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_condate.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ContractInvDateDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ContractInvDateDisplayText",
                    "(CASE [<<alias>>].[ip_condate] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_userinv.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_OverrideInvoiceNumberDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_OverrideInvoiceNumberDisplayText",
                    "(CASE [<<alias>>].[ip_userinv] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_userdel.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_OverrideDeliveryNoDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_OverrideDeliveryNoDisplayText",
                    "(CASE [<<alias>>].[ip_userdel] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_forward.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ForwardDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ForwardDisplayText",
                    "(CASE [<<alias>>].[ip_forward] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_userord.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_UserOrderDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_UserOrderDisplayText",
                    "(CASE [<<alias>>].[ip_userord] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_batchex.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ExclusiveBatchOptDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ExclusiveBatchOptDisplayText",
                    "(CASE [<<alias>>].[ip_batchex] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_whedit.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_EditLineWHFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_EditLineWHFlagDisplayText",
                    "(CASE [<<alias>>].[ip_whedit] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_lrecalc.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_RuntimeLineRecalcDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_RuntimeLineRecalcDisplayText",
                    "(CASE [<<alias>>].[ip_lrecalc] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_wordreq.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_AllowWORequestsDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_AllowWORequestsDisplayText",
                    "(CASE [<<alias>>].[ip_wordreq] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_pordreq. This name differs from the next one only in the
            // middle, so the Contains tests keep them apart.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_AllowPurchaseOrderRequestsDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_AllowPurchaseOrderRequestsDisplayText",
                    "(CASE [<<alias>>].[ip_pordreq] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_porddoc.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_AllowPurchaseOrderDocumentsDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_AllowPurchaseOrderDocumentsDisplayText",
                    "(CASE [<<alias>>].[ip_porddoc] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ip_porders.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_AllowPurchaseOrdersDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_AllowPurchaseOrdersDisplayText",
                    "(CASE [<<alias>>].[ip_porders] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // ip_shipdate 0 reads 'No Default', 1 reads 'Number' and 2 reads 'Date'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ShippingLabelDateDefaultDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ShippingLabelDateDefaultDisplayText",
                    "(CASE [<<alias>>].[ip_shipdate] WHEN (0) THEN 'No Default' WHEN (1) THEN 'Number' WHEN (2) THEN 'Date' ELSE '' END)");
            	    
            // ip_shipseq 0 to 4. For example, 4 reads 'Deliveries And Invoices'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_ShippingLabelSequenceDefautDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_ShippingLabelSequenceDefautDisplayText",
                    "(CASE [<<alias>>].[ip_shipseq] WHEN (0) THEN 'No Default' WHEN (1) THEN 'Orders' WHEN (2) THEN 'Deliveries' WHEN (3) THEN 'Invoices' WHEN (4) THEN 'Deliveries And Invoices' ELSE '' END)");
            	    
            // The yes/no mapping for ip_suggasm.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iparm_SuggestAssemblyQuantityDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iparm_SuggestAssemblyQuantityDisplayText",
                    "(CASE [<<alias>>].[ip_suggasm] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // it_status 'A', 'D', 'E' and 'X' each get a label. Blank gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_itran_StatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_itran_StatusDisplayText",
                    "(CASE [<<alias>>].[it_status] WHEN 'A' THEN 'OrderLine' WHEN 'D' THEN 'Deleted' WHEN 'E' THEN 'Edited' WHEN 'X' THEN 'Actioned' ELSE '' END)");
            	    
            // "(2 )" with a space inside the parentheses is still the integer 2. The labels begin
            // with a space, and that space is part of the returned text.
            if (command.CommandText.Contains("_Calculation_enumdisplay_iwxhead_MobileOrderStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_iwxhead_MobileOrderStatusDisplayText",
                    "(CASE [<<alias>>].[ii_status] WHEN (2 ) THEN ' Awaiting import/rejection' WHEN (3 ) THEN ' Has been imported (into Opera 3) ie progressed to a document.' WHEN (4 ) THEN ' Has been rejected (ie not imported)' ELSE '' END)");
            	    
            // jg_status 1 to 4. A 0 reads ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jbhead_StatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jbhead_StatusDisplayText",
                    "(CASE [<<alias>>].[jg_status] WHEN (1) THEN 'Posted' WHEN (2) THEN 'On Hold' WHEN (3) THEN 'Unbalanced' WHEN (4) THEN 'Cancelled' ELSE '' END)");
            	    
            // jg_btype 1 reads 'General' and 2 reads 'Timesheet'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jbhead_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jbhead_TypeDisplayText",
                    "(CASE [<<alias>>].[jg_btype] WHEN (1) THEN 'General' WHEN (2) THEN 'Timesheet' ELSE '' END)");
            	    
            // jg_hrsmin 1 reads 'Unit' and 2 reads 'Value'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jbhead_TotalTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jbhead_TotalTypeDisplayText",
                    "(CASE [<<alias>>].[jg_hrsmin] WHEN (1) THEN 'Unit' WHEN (2) THEN 'Value' ELSE '' END)");
            	    
            // The codes have gaps: 1 to 7, 11 to 13 and 21. Values 8, 9, 10 or 14 therefore read
            // ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jbline_CostTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jbline_CostTypeDisplayText",
                    "(CASE [<<alias>>].[jb_csttype] WHEN (1) THEN 'Stock (Cost)' WHEN (2) THEN 'Labour (Cost)' WHEN (3) THEN 'Narrative' WHEN (4) THEN 'Direct Expense (Cost)' WHEN (5) THEN 'Recharge Expense (Cost)' WHEN (6) THEN 'Contractor (Cost)' WHEN (7) THEN 'Overhead (Cost)' WHEN (11) THEN 'Interim Billing (Revenue)' WHEN (12) THEN 'Final Billing (Revenue)' WHEN (13) THEN 'Retention (Revenue)' WHEN (21) THEN 'Write Up/Off' ELSE '' END)");
            
            // jb_trtype 1 to 6. For example, 6 reads 'Commitment'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jbline_TranTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jbline_TranTypeDisplayText",
                    "(CASE [<<alias>>].[jb_trtype] WHEN (1) THEN 'Brought Forward' WHEN (2) THEN 'Purchase' WHEN (3) THEN 'Labour' WHEN (4) THEN 'General Cost' WHEN (5) THEN 'Invoice' WHEN (6) THEN 'Commitment' ELSE '' END)");
            	    
            // Uses the same gapped cost-type list as jbline, read from ja_csttype.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jccode_CostTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jccode_CostTypeDisplayText",
                    "(CASE [<<alias>>].[ja_csttype] WHEN (1) THEN 'Stock (Cost)' WHEN (2) THEN 'Labour (Cost)' WHEN (3) THEN 'Narrative' WHEN (4) THEN 'Direct Expense (Cost)' WHEN (5) THEN 'Recharge Expense (Cost)' WHEN (6) THEN 'Contractor (Cost)' WHEN (7) THEN 'Overhead (Cost)' WHEN (11) THEN 'Interim Billing (Revenue)' WHEN (12) THEN 'Final Billing (Revenue)' WHEN (13) THEN 'Retention (Revenue)' WHEN (21) THEN 'Write Up/Off' ELSE '' END)");
            	    
            // jo_extcost 0 to 3. 0 reads 'By Cost Code Definition'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jccost_UseExtCostDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jccost_UseExtCostDisplayText",
                    "(CASE [<<alias>>].[jo_extcost] WHEN (0) THEN 'By Cost Code Definition' WHEN (1) THEN 'Sell' WHEN (2) THEN 'Cost' WHEN (3) THEN 'Pay' ELSE '' END)");
            	    
            // jp_invmeth 1 to 6. For example, 3 reads 'by Each Line'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jparm_DefaultInvoiceMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jparm_DefaultInvoiceMethodDisplayText",
                    "(CASE [<<alias>>].[jp_invmeth] WHEN (1) THEN 'Direct Invoice' WHEN (2) THEN 'by Total Cost' WHEN (3) THEN 'by Each Line' WHEN (4) THEN 'by Code' WHEN (5) THEN 'by Type' WHEN (6) THEN 'by Framework' ELSE '' END)");
            	    
            // Uses the same gapped list again, read from jw_csttype, so 21 reads 'Write Up/Off'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jwipr_CostTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jwipr_CostTypeDisplayText",
                    "(CASE [<<alias>>].[jw_csttype] WHEN (1) THEN 'Stock (Cost)' WHEN (2) THEN 'Labour (Cost)' WHEN (3) THEN 'Narrative' WHEN (4) THEN 'Direct Expense (Cost)' WHEN (5) THEN 'Recharge Expense (Cost)' WHEN (6) THEN 'Contractor (Cost)' WHEN (7) THEN 'Overhead (Cost)' WHEN (11) THEN 'Interim Billing (Revenue)' WHEN (12) THEN 'Final Billing (Revenue)' WHEN (13) THEN 'Retention (Revenue)' WHEN (21) THEN 'Write Up/Off' ELSE '' END)");
            	    
            // Uses the same six transaction labels as jbline, read from jw_trtype.
            if (command.CommandText.Contains("_Calculation_enumdisplay_jwipr_TransTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_jwipr_TransTypeDisplayText",
                    "(CASE [<<alias>>].[jw_trtype] WHEN (1) THEN 'Brought Forward' WHEN (2) THEN 'Purchase' WHEN (3) THEN 'Labour' WHEN (4) THEN 'General Cost' WHEN (5) THEN 'Invoice' WHEN (6) THEN 'Commitment' ELSE '' END)");
            	    
            // A constant 'N'. A join on this placeholder matches only rows whose other key column
            // equals 'N'.
            if (command.CommandText.Contains("_Calculation_joinfield_nacnt_NominalAccountNotes_bf0ba3f61edc4c33b5cb7a166cdf9efb"))
                ExpandCalculatedField(command, "_Calculation_joinfield_nacnt_NominalAccountNotes_bf0ba3f61edc4c33b5cb7a166cdf9efb",
                    "'N'");
            	    
            // nb_meth has five letter codes. 'R' reads 'Revised Prior'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nbudg_MethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nbudg_MethodDisplayText",
                    "(CASE [<<alias>>].[nb_meth] WHEN 'A' THEN 'Actual' WHEN 'B' THEN 'Budget Prior' WHEN 'F' THEN 'Factored' WHEN 'M' THEN 'Manual' WHEN 'R' THEN 'Revised Prior' ELSE '' END)");
            	    
            // Characters 1–8 of nb_account form the first key part. For a 20-character value, this
            // and the next entry split it as 1–8 and 9–20.
            if (command.CommandText.Contains("_Calculation_joinfield_nbudg_NominalAccount_1c3ee15ed5714a36a6c62dfbb6170966"))
                ExpandCalculatedField(command, "_Calculation_joinfield_nbudg_NominalAccount_1c3ee15ed5714a36a6c62dfbb6170966",
                    "SUBSTRING([<<alias>>].[nb_account], 1, 8)");
            	    
            // SUBSTRING's third argument is a length, not an end position. (x, 9, 12) takes
            // characters 9 through 20, so 'AAAAAAAABBBBBBBBBBBB' gives 'BBBBBBBBBBBB'.
            if (command.CommandText.Contains("_Calculation_joinfield_nbudg_NominalAccount_25d0c7208802457caee881d8151a4125"))
                ExpandCalculatedField(command, "_Calculation_joinfield_nbudg_NominalAccount_25d0c7208802457caee881d8151a4125",
                    "SUBSTRING([<<alias>>].[nb_account], 9, 12)");
            	    
            // ncd_nlstat 0 reads 'Open', 1 reads 'Blocked' and 2 reads 'Closed'. The five entries
            // below use the same three values.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nclndd_NominalLedgerPeriodStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nclndd_NominalLedgerPeriodStatusDisplayText",
                    "(CASE [<<alias>>].[ncd_nlstat] WHEN (0) THEN 'Open' WHEN (1) THEN 'Blocked' WHEN (2) THEN 'Closed' ELSE '' END)");
            	    
            // The same open/blocked/closed mapping for ncd_slstat.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nclndd_SalesLedgerPeriodStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nclndd_SalesLedgerPeriodStatusDisplayText",
                    "(CASE [<<alias>>].[ncd_slstat] WHEN (0) THEN 'Open' WHEN (1) THEN 'Blocked' WHEN (2) THEN 'Closed' ELSE '' END)");
            	    
            // The same mapping for ncd_plstat.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nclndd_PurchaseLedgerPeriodStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nclndd_PurchaseLedgerPeriodStatusDisplayText",
                    "(CASE [<<alias>>].[ncd_plstat] WHEN (0) THEN 'Open' WHEN (1) THEN 'Blocked' WHEN (2) THEN 'Closed' ELSE '' END)");
            	    
            // The same mapping for ncd_ststat.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nclndd_StockPeriodStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nclndd_StockPeriodStatusDisplayText",
                    "(CASE [<<alias>>].[ncd_ststat] WHEN (0) THEN 'Open' WHEN (1) THEN 'Blocked' WHEN (2) THEN 'Closed' ELSE '' END)");
            	    
            // The same mapping for ncd_wgstat.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nclndd_PayrollPeriodStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nclndd_PayrollPeriodStatusDisplayText",
                    "(CASE [<<alias>>].[ncd_wgstat] WHEN (0) THEN 'Open' WHEN (1) THEN 'Blocked' WHEN (2) THEN 'Closed' ELSE '' END)");
            	    
            // The same mapping for ncd_fastat.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nclndd_FaPeriodStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nclndd_FaPeriodStatusDisplayText",
                    "(CASE [<<alias>>].[ncd_fastat] WHEN (0) THEN 'Open' WHEN (1) THEN 'Blocked' WHEN (2) THEN 'Closed' ELSE '' END)");
            	    
            // nt_trtype has eight letters. 'J' reads 'Journal' and 'B' reads 'Brought Forward'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ndetail_TransTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ndetail_TransTypeDisplayText",
                    "(CASE [<<alias>>].[nt_trtype] WHEN 'A' THEN 'CashBook' WHEN 'B' THEN 'Brought Forward' WHEN 'C' THEN 'Stock' WHEN 'F' THEN 'Asset' WHEN 'J' THEN 'Journal' WHEN 'P' THEN 'Purchase' WHEN 'S' THEN 'Sales' WHEN 'W' THEN 'Payroll' ELSE '' END)");
            	    
            // nt_perpost 0 to 3. 3 reads 'More than one period advance'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ndetail_PeriodPostedToIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ndetail_PeriodPostedToIndicatorDisplayText",
                    "(CASE [<<alias>>].[nt_perpost] WHEN (0) THEN 'Current period' WHEN (1) THEN 'Prior period' WHEN (2) THEN 'Next period' WHEN (3) THEN 'More than one period advance' ELSE '' END)");
            	    
            // nt_rectify 0 to 4. 0 reads 'Standard'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ndetail_RectificationDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ndetail_RectificationDisplayText",
                    "(CASE [<<alias>>].[nt_rectify] WHEN (0) THEN 'Standard' WHEN (1) THEN 'Rectified' WHEN (2) THEN 'Reversal' WHEN (3) THEN 'Reposting' WHEN (4) THEN 'Reanalysed' ELSE '' END)");
            	    
            // Takes characters 1 to 8 of nd_account, the first key part paired with the entry
            // below.
            if (command.CommandText.Contains("_Calculation_joinfield_ndetl_NominalAccount_797370e3d18649f5b20cf2ae0c66b265"))
                ExpandCalculatedField(command, "_Calculation_joinfield_ndetl_NominalAccount_797370e3d18649f5b20cf2ae0c66b265",
                    "SUBSTRING([<<alias>>].[nd_account], 1, 8)");
            	    
            // This one starts at 10, not 9. Character 9 is skipped and characters 10 through 22
            // are taken (13 characters), so the first key part is 1–8 and the second starts after
            // one separating position.
            if (command.CommandText.Contains("_Calculation_joinfield_ndetl_NominalAccount_521d35ab771d4846a330b5dc62df31ee"))
                ExpandCalculatedField(command, "_Calculation_joinfield_ndetl_NominalAccount_521d35ab771d4846a330b5dc62df31ee",
                    "SUBSTRING([<<alias>>].[nd_account], 10, 13)");
            
            // A blank nh_freq reads '~Non-Repeating', including the leading tilde, and 'P' reads
            // 'Period'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nhead_FrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nhead_FrequencyDisplayText",
                    "(CASE [<<alias>>].[nh_freq] WHEN '' THEN '~Non-Repeating' WHEN 'D' THEN 'Days' WHEN 'M' THEN 'Month' WHEN 'P' THEN 'Period' WHEN 'W' THEN 'Week' ELSE '' END)");
            	    
            // The yes/no mapping for nm_prev.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nmrep_ShowPreviousDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nmrep_ShowPreviousDisplayText",
                    "(CASE [<<alias>>].[nm_prev] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for nm_budget.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nmrep_ShowBudgetDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nmrep_ShowBudgetDisplayText",
                    "(CASE [<<alias>>].[nm_budget] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for nm_var. The next placeholder name does not contain this one
            // as a whole, so each test fires only for its own name.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nmrep_ShowBudgVarianceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nmrep_ShowBudgVarianceDisplayText",
                    "(CASE [<<alias>>].[nm_var] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for nm_varpct.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nmrep_ShowBudgVarncePercentageDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nmrep_ShowBudgVarncePercentageDisplayText",
                    "(CASE [<<alias>>].[nm_varpct] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for nm_per_yr. The underscore is part of the bracketed column
            // name.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nmrep_ShowPeriodAndYearToDateDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nmrep_ShowPeriodAndYearToDateDisplayText",
                    "(CASE [<<alias>>].[nm_per_yr] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for nm_calvar.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nmrep_CalculateVariancesDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nmrep_CalculateVariancesDisplayText",
                    "(CASE [<<alias>>].[nm_calvar] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The same template as the ndetail entry, column name included. Which table's
            // nt_trtype is read depends only on the alias in each reference.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ntran_TransTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ntran_TransTypeDisplayText",
                    "(CASE [<<alias>>].[nt_trtype] WHEN 'A' THEN 'CashBook' WHEN 'B' THEN 'Brought Forward' WHEN 'C' THEN 'Stock' WHEN 'F' THEN 'Asset' WHEN 'J' THEN 'Journal' WHEN 'P' THEN 'Purchase' WHEN 'S' THEN 'Sales' WHEN 'W' THEN 'Payroll' ELSE '' END)");
            	    
            // The same period mapping as ndetail, for the ntran placeholder.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ntran_PeriodPostedToIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ntran_PeriodPostedToIndicatorDisplayText",
                    "(CASE [<<alias>>].[nt_perpost] WHEN (0) THEN 'Current period' WHEN (1) THEN 'Prior period' WHEN (2) THEN 'Next period' WHEN (3) THEN 'More than one period advance' ELSE '' END)");
            	    
            // The same rectification mapping as ndetail, for the ntran placeholder.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ntran_RectificationDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ntran_RectificationDisplayText",
                    "(CASE [<<alias>>].[nt_rectify] WHEN (0) THEN 'Standard' WHEN (1) THEN 'Rectified' WHEN (2) THEN 'Reversal' WHEN (3) THEN 'Reposting' WHEN (4) THEN 'Reanalysed' ELSE '' END)");
            	    
            // nt_cat 'C' reads 'Credit' and 'D' reads 'Debit'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ntype_CategoryDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ntype_CategoryDisplayText",
                    "(CASE [<<alias>>].[nt_cat] WHEN 'C' THEN 'Credit' WHEN 'D' THEN 'Debit' ELSE '' END)");
            	    
            // nt_class has six codes. For example, 'C' reads 'CapAndRes'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ntype_ClassDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ntype_ClassDisplayText",
                    "(CASE [<<alias>>].[nt_class] WHEN 'A' THEN 'Asset' WHEN 'C' THEN 'CapAndRes' WHEN 'E' THEN 'Expense' WHEN 'F' THEN 'Fixed Asset' WHEN 'I' THEN 'Income' WHEN 'L' THEN 'Liability' ELSE '' END)");
            	    
            // nv_type 'C' reads 'Credit' and 'I' reads 'Invoice'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nvat_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nvat_TypeDisplayText",
                    "(CASE [<<alias>>].[nv_type] WHEN 'C' THEN 'Credit' WHEN 'I' THEN 'Invoice' ELSE '' END)");
            	    
            // nv_vattype 'S', 'P' and 'N' map to three ledger names.
            if (command.CommandText.Contains("_Calculation_enumdisplay_nvat_VatTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_nvat_VatTypeDisplayText",
                    "(CASE [<<alias>>].[nv_vattype] WHEN 'S' THEN 'Sales' WHEN 'P' THEN 'Purchase' WHEN 'N' THEN 'Nominal' ELSE '' END)");
            	    
            // al_type has seven codes. 'P' reads 'Payment', and 'R' is not listed, so it gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_palloc_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_palloc_TypeDisplayText",
                    "(CASE [<<alias>>].[al_type] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' WHEN 'A' THEN 'Adjust' WHEN 'D' THEN 'Discount' WHEN 'P' THEN 'Payment' WHEN 'F' THEN 'Refund' WHEN 'B' THEN 'Brought Forward' ELSE '' END)");
            	    
            // al_payind 'F' reads 'Final payment'. The salloc entry below uses a different label
            // for 'F'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_palloc_PaidIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_palloc_PaidIndicatorDisplayText",
                    "(CASE [<<alias>>].[al_payind] WHEN 'A' THEN 'Alloc' WHEN 'B' THEN 'Balance' WHEN 'P' THEN 'Paid' WHEN 'F' THEN 'Final payment' ELSE '' END)");
            	    
            // A blank al_ctype reads 'Unallocated', and 'O' reads 'On Account'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_palloc_CrTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_palloc_CrTypeDisplayText",
                    "(CASE [<<alias>>].[al_ctype] WHEN '' THEN 'Unallocated' WHEN 'A' THEN 'Allocated' WHEN 'C' THEN 'Cheque' WHEN 'O' THEN 'On Account' WHEN 'P' THEN 'Payment' ELSE '' END)");
            	    
            // Adds a fourth code to the yes/no pattern: 'X' reads 'Locked'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_palloc_RemarkDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_palloc_RemarkDisplayText",
                    "(CASE [<<alias>>].[al_rem] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' WHEN 'X' THEN 'Locked' ELSE '' END)");
            	    
            // A blank al_cheq reads 'Other'. 'S' and 'B' both yield BACS labels, but different
            // ones.
            if (command.CommandText.Contains("_Calculation_enumdisplay_palloc_ChequeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_palloc_ChequeDisplayText",
                    "(CASE [<<alias>>].[al_cheq] WHEN '' THEN 'Other' WHEN 'B' THEN 'BACS' WHEN 'C' THEN 'Cheque' WHEN 'E' THEN 'ECashbook' WHEN 'L' THEN 'Cancelled' WHEN 'S' THEN 'BACS on account' ELSE '' END)");
            	    
            // al_adjsv 0 to 2 map to three adjustment labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_palloc_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_palloc_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[al_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement Discount VAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // pa_trtype 'I' or 'C'. This is the same template as the hpanal entry.
            if (command.CommandText.Contains("_Calculation_enumdisplay_panal_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_panal_TypeDisplayText",
                    "(CASE [<<alias>>].[pa_trtype] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' ELSE '' END)");
            	    
            // The yes/no mapping for pa_advance.
            if (command.CommandText.Contains("_Calculation_enumdisplay_panal_AdvancedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_panal_AdvancedDisplayText",
                    "(CASE [<<alias>>].[pa_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // pa_vatctry has four codes. 'R' reads 'Registered EC'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_panal_VatCountryTypeCodeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_panal_VatCountryTypeCodeDisplayText",
                    "(CASE [<<alias>>].[pa_vatctry] WHEN 'H' THEN 'Home' WHEN 'N' THEN 'Non EC' WHEN 'R' THEN 'Registered EC' WHEN 'U' THEN 'Unregistered EC' ELSE '' END)");
            	    
            // pa_vattype has five codes. The dash inside two labels is part of the string literal.
            if (command.CommandText.Contains("_Calculation_enumdisplay_panal_VatCodeTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_panal_VatCodeTypeDisplayText",
                    "(CASE [<<alias>>].[pa_vattype] WHEN 'P' THEN 'Purchase' WHEN 'N' THEN 'Beyond the Scope of VAT' WHEN 'F' THEN 'Purchase – Unregistered EC Supplier' WHEN 'R' THEN 'Reverse Charge Purchase for Goods' WHEN 'C' THEN 'Reverse Charge Service – Non EC' ELSE '' END)");
            	    
            // pa_adjsv 0 to 2, with the same labels as hpanal.
            if (command.CommandText.Contains("_Calculation_enumdisplay_panal_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_panal_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[pa_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement Discount VAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // pg_source 1 to 4 each read as a lowercase word.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pdealloct_RecordSourceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pdealloct_RecordSourceDisplayText",
                    "(CASE [<<alias>>].[pg_source] WHEN (1) THEN 'palloc' WHEN (2) THEN 'ptran' WHEN (3) THEN 'aentry' WHEN (4) THEN 'atran' ELSE '' END)");
            	    
            // pg_trtype has seven codes. 'B' reads 'B/Fwd' and 'P' reads 'Payment'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pdealloct_TransactionTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pdealloct_TransactionTypeDisplayText",
                    "(CASE [<<alias>>].[pg_trtype] WHEN 'A' THEN 'Adjustment' WHEN 'B' THEN 'B/Fwd' WHEN 'C' THEN 'Credit Note' WHEN 'D' THEN 'Discount' WHEN 'F' THEN 'Refund' WHEN 'I' THEN 'Invoice' WHEN 'P' THEN 'Payment' ELSE '' END)");
            	    
            // The yes/no mapping for pg_advance.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pdealloct_AdvanceIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pdealloct_AdvanceIndicatorDisplayText",
                    "(CASE [<<alias>>].[pg_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // ph_trtype 'I' reads 'Invoice' and 'C' reads 'Cr.Note'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_phead_TransactionTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_phead_TransactionTypeDisplayText",
                    "(CASE [<<alias>>].[ph_trtype] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' ELSE '' END)");
            	    
            // A constant 'S' used as a fixed join key value.
            if (command.CommandText.Contains("_Calculation_joinfield_phead_PurchaseLookup_22bebd1f5d8846a188fbefda1b7edeae"))
                ExpandCalculatedField(command, "_Calculation_joinfield_phead_PurchaseLookup_22bebd1f5d8846a188fbefda1b7edeae",
                    "'S'");
            	    
            // pl_vatctry has four codes, the same as panal's country list.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pline_CtryVatTypeCodeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pline_CtryVatTypeCodeDisplayText",
                    "(CASE [<<alias>>].[pl_vatctry] WHEN 'H' THEN 'Home' WHEN 'N' THEN 'Non EC' WHEN 'R' THEN 'Registered EC' WHEN 'U' THEN 'Unregistered EC' ELSE '' END)");
            	    
            // pl_vattype has five codes, the same as panal's VAT-type list.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pline_VatTypeCodeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pline_VatTypeCodeDisplayText",
                    "(CASE [<<alias>>].[pl_vattype] WHEN 'P' THEN 'Purchase' WHEN 'N' THEN 'Beyond the Scope of VAT' WHEN 'F' THEN 'Purchase – Unregistered EC Supplier' WHEN 'R' THEN 'Reverse Charge Purchase for Goods' WHEN 'C' THEN 'Reverse Charge Service – Non EC' ELSE '' END)");
            	    
            // pn_paymeth 'B', 'C' and 'H' map to three payment methods.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pname_PayMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pname_PayMethodDisplayText",
                    "(CASE [<<alias>>].[pn_paymeth] WHEN 'B' THEN 'BACS' WHEN 'C' THEN 'Cheque' WHEN 'H' THEN 'Other' ELSE '' END)");
            	    
            // pn_pomatch 1 to 5. 1 reads 'No Check' and 5 reads 'Fully Matched'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pname_PoMatchingDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pname_PoMatchingDisplayText",
                    "(CASE [<<alias>>].[pn_pomatch] WHEN (1) THEN 'No Check' WHEN (2) THEN 'At least 1 line part matched.' WHEN (3) THEN 'At least 1 line fully matched.' WHEN (4) THEN 'All lines at least part matched.' WHEN (5) THEN 'Fully Matched' ELSE '' END)");
            	    
            // pn_adjsvmt 0 reads 'Credit Note' and 1 reads 'VAT Adjustment'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pname_SdVatAdjustmentMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pname_SdVatAdjustmentMethodDisplayText",
                    "(CASE [<<alias>>].[pn_adjsvmt] WHEN (0) THEN 'Credit Note' WHEN (1) THEN 'VAT Adjustment' ELSE '' END)");
            	    
            // A constant 'S'. It is the same value as the phead entry, but it belongs to a
            // separate placeholder name.
            if (command.CommandText.Contains("_Calculation_joinfield_pname_PurchaseLookup_2c6c832807f340dbab5fbc5ce73c09e8"))
                ExpandCalculatedField(command, "_Calculation_joinfield_pname_PurchaseLookup_2c6c832807f340dbab5fbc5ce73c09e8",
                    "'S'");
            	    
            // A constant 'P', compared against the other table's key column in the join.
            if (command.CommandText.Contains("_Calculation_joinfield_pname_SupplierNotes_f65ec19968144819b0effb23cc06d57c"))
                ExpandCalculatedField(command, "_Calculation_joinfield_pname_SupplierNotes_f65ec19968144819b0effb23cc06d57c",
                    "'P'");
            	    
            // A constant empty string. Its template has no alias token.
            if (command.CommandText.Contains("_Calculation_joinfield_pname_SupplierProfileByAccountCode_4159e882fbab4c30ac74413f81971fa1"))
                ExpandCalculatedField(command, "_Calculation_joinfield_pname_SupplierProfileByAccountCode_4159e882fbab4c30ac74413f81971fa1",
                    "''");
            	    
            // A constant empty string for this placeholder.
            if (command.CommandText.Contains("_Calculation_joinfield_pname_SupplierProfileByProfileCode_eedd331441504d3e84900af4cc8464b5"))
                ExpandCalculatedField(command, "_Calculation_joinfield_pname_SupplierProfileByProfileCode_eedd331441504d3e84900af4cc8464b5",
                    "''");
            	    
            // A constant empty string for this placeholder.
            if (command.CommandText.Contains("_Calculation_joinfield_pname_SupplierTermsByAccountCode_082b4801015e4503bcfe523e8f59709c"))
                ExpandCalculatedField(command, "_Calculation_joinfield_pname_SupplierTermsByAccountCode_082b4801015e4503bcfe523e8f59709c",
                    "''");
            	    
            // A constant empty string for this placeholder.
            if (command.CommandText.Contains("_Calculation_joinfield_pname_SupplierTermsByTermCode_f7961c0455c34d51b669d947163fcc82"))
                ExpandCalculatedField(command, "_Calculation_joinfield_pname_SupplierTermsByTermCode_f7961c0455c34d51b669d947163fcc82",
                    "''");
            	    
            // A constant 'P' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_pname_SupplierContacts_65041c04ea0c4e70b55ff03a745103a4"))
                ExpandCalculatedField(command, "_Calculation_joinfield_pname_SupplierContacts_65041c04ea0c4e70b55ff03a745103a4",
                    "'P'");
            	    
            // A constant 'P' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_pname_PurchaseAccountsVatDataCollections_a7d6670ba5da4652af729e7a9ea34d56"))
                ExpandCalculatedField(command, "_Calculation_joinfield_pname_PurchaseAccountsVatDataCollections_a7d6670ba5da4652af729e7a9ea34d56",
                    "'P'");
            	    
            // px_type has seven codes. 'R' is not listed, so it gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pnoml_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pnoml_TypeDisplayText",
                    "(CASE [<<alias>>].[px_type] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' WHEN 'A' THEN 'Adjust' WHEN 'D' THEN 'Discount' WHEN 'P' THEN 'Payment' WHEN 'F' THEN 'Refund' WHEN 'B' THEN 'Brought Forward' ELSE '' END)");
            	    
            // Adds 'A' ('Advanced') to the yes/no pattern for px_done.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pnoml_TransferredDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pnoml_TransferredDisplayText",
                    "(CASE [<<alias>>].[px_done] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' WHEN 'A' THEN 'Advanced' ELSE '' END)");
            	    
            // The yes/no mapping for pp_advance.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pparm_AdvancedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pparm_AdvancedDisplayText",
                    "(CASE [<<alias>>].[pp_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for pp_approve.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pparm_ApprovalDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pparm_ApprovalDisplayText",
                    "(CASE [<<alias>>].[pp_approve] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for pp_zero.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pparm_ZeroBalanceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pparm_ZeroBalanceDisplayText",
                    "(CASE [<<alias>>].[pp_zero] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for pp_piraut.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pparm_PurchaseInvoiceRegisterAuthorisationDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pparm_PurchaseInvoiceRegisterAuthorisationDisplayText",
                    "(CASE [<<alias>>].[pp_piraut] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // pp_bidt 0 reads 'Organisation ID' and 1 reads 'Private ID'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pparm_SepaIdTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pparm_SepaIdTypeDisplayText",
                    "(CASE [<<alias>>].[pp_bidt] WHEN (0) THEN 'Organisation ID' WHEN (1) THEN 'Private ID' ELSE '' END)");
            	    
            // The same two-value mapping for pp_bidta.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pparm_AdditionalSepaIdTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pparm_AdditionalSepaIdTypeDisplayText",
                    "(CASE [<<alias>>].[pp_bidta] WHEN (0) THEN 'Organisation ID' WHEN (1) THEN 'Private ID' ELSE '' END)");
            	    
            // pp_vattol 0 to 2. 0 reads 'No Adjustment'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pparm_VatToleranceCheckDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pparm_VatToleranceCheckDisplayText",
                    "(CASE [<<alias>>].[pp_vattol] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement DiscountountVAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // pr_termtyp 1 to 3 map to three due-date rules.
            if (command.CommandText.Contains("_Calculation_enumdisplay_pterms_DueDateTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_pterms_DueDateTypeDisplayText",
                    "(CASE [<<alias>>].[pr_termtyp] WHEN (1) THEN 'Number of days after invoice date' WHEN (2) THEN 'Specific day of month after invoice month' WHEN (3) THEN 'Specific day of month And 1 after invoice month' ELSE '' END)");
            	    
            // pt_trtype has seven codes. 'F' reads 'Refund'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ptran_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ptran_TypeDisplayText",
                    "(CASE [<<alias>>].[pt_trtype] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' WHEN 'A' THEN 'Adjust' WHEN 'D' THEN 'Discount' WHEN 'P' THEN 'Payment' WHEN 'F' THEN 'Refund' WHEN 'B' THEN 'Brought Forward' ELSE '' END)");
            	    
            // A blank pt_paid reads 'Not Paid'. 'A', 'B' and 'P' have their own labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ptran_PaidDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ptran_PaidDisplayText",
                    "(CASE [<<alias>>].[pt_paid] WHEN '' THEN 'Not Paid' WHEN 'A' THEN 'Alloc' WHEN 'B' THEN 'Balance' WHEN 'P' THEN 'Paid' ELSE '' END)");
            	    
            // The yes/no mapping for pt_advance.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ptran_AdvancedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ptran_AdvancedDisplayText",
                    "(CASE [<<alias>>].[pt_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for pt_held.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ptran_HeldDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ptran_HeldDisplayText",
                    "(CASE [<<alias>>].[pt_held] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // pt_adjsv 0 to 2 map to three adjustment labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ptran_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ptran_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[pt_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement DiscountountVAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // pt_pyroute 0 reads 'Manual', and 1 and 2 map to the authorisation routes.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ptran_PaymentRouteDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ptran_PaymentRouteDisplayText",
                    "(CASE [<<alias>>].[pt_pyroute] WHEN (0) THEN 'Manual' WHEN (1) THEN 'Authorise Cheques' WHEN (2) THEN 'Authorise BACS' ELSE '' END)");
            	    
            // The same column name as palloc, with a different list. Here 'R' reads 'Receipt' and
            // 'P' is absent, so it gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_salloc_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_salloc_TypeDisplayText",
                    "(CASE [<<alias>>].[al_type] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' WHEN 'A' THEN 'Adjust' WHEN 'R' THEN 'Receipt' WHEN 'D' THEN 'Discount' WHEN 'F' THEN 'Refund' WHEN 'B' THEN 'Brought Forward' ELSE '' END)");
            	    
            // Here 'F' reads 'Final receipt'. The other three codes match the palloc entry.
            if (command.CommandText.Contains("_Calculation_enumdisplay_salloc_PaidIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_salloc_PaidIndicatorDisplayText",
                    "(CASE [<<alias>>].[al_payind] WHEN 'A' THEN 'Alloc' WHEN 'B' THEN 'Balance' WHEN 'P' THEN 'Paid' WHEN 'F' THEN 'Final receipt' ELSE '' END)");
            	    
            // al_adjsv 0 to 2.
            if (command.CommandText.Contains("_Calculation_enumdisplay_salloc_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_salloc_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[al_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement DiscountountVAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // sa_trtype 'I' or 'C', the same as the hsanal entry.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sanal_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sanal_TypeDisplayText",
                    "(CASE [<<alias>>].[sa_trtype] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' ELSE '' END)");
            	    
            // The yes/no mapping for sa_advance.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sanal_AdvancedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sanal_AdvancedDisplayText",
                    "(CASE [<<alias>>].[sa_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // sa_vatctry has four codes, listed in a different order from panal. That order has no
            // effect on the result.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sanal_VatCountryTypeCodeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sanal_VatCountryTypeCodeDisplayText",
                    "(CASE [<<alias>>].[sa_vatctry] WHEN 'H' THEN 'Home' WHEN 'R' THEN 'Registered EC' WHEN 'U' THEN 'Unregistered EC' WHEN 'N' THEN 'Non EC' ELSE '' END)");
            	    
            // sa_vattype has four codes. 'S' reads 'Sale' and 'V' reads 'Reverse Charge Sales for
            // Goods'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sanal_VatTypeCodeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sanal_VatTypeCodeDisplayText",
                    "(CASE [<<alias>>].[sa_vattype] WHEN 'S' THEN 'Sale' WHEN 'N' THEN 'Beyond the Scope of VAT' WHEN 'U' THEN 'Sales – Unregistered EC Customer' WHEN 'V' THEN 'Reverse Charge Sales for Goods' ELSE '' END)");
            	    
            // sa_adjsv 0 to 2.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sanal_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sanal_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[sa_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement DiscountountVAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // sg_source 1 to 4 each read as a lowercase word.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sdealloct_RecordSourceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sdealloct_RecordSourceDisplayText",
                    "(CASE [<<alias>>].[sg_source] WHEN (1) THEN 'salloc' WHEN (2) THEN 'stran' WHEN (3) THEN 'aentry' WHEN (4) THEN 'atran' ELSE '' END)");
            	    
            // sg_trtype has seven codes. 'R' reads 'Receipt' where pdealloct has 'P'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sdealloct_TransactionTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sdealloct_TransactionTypeDisplayText",
                    "(CASE [<<alias>>].[sg_trtype] WHEN 'A' THEN 'Adjustment' WHEN 'B' THEN 'B/Fwd' WHEN 'C' THEN 'Credit Note' WHEN 'D' THEN 'Discount' WHEN 'F' THEN 'Refund' WHEN 'I' THEN 'Invoice' WHEN 'R' THEN 'Receipt' ELSE '' END)");
            	    
            // The yes/no mapping for sg_advance.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sdealloct_AdvanceIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sdealloct_AdvanceIndicatorDisplayText",
                    "(CASE [<<alias>>].[sg_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // sb_type 'B', 'C' and 'E' map to three letter types.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sladlett_CorrespTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sladlett_CorrespTypeDisplayText",
                    "(CASE [<<alias>>].[sb_type] WHEN 'B' THEN 'Both' WHEN 'C' THEN 'Corresp. letter' WHEN 'E' THEN 'E-mail Cover Letter' ELSE '' END)");
            	    
            // so_frequency 'D' or 'P'. Blank gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sladlopts_CorrespFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sladlopts_CorrespFrequencyDisplayText",
                    "(CASE [<<alias>>].[so_frequency] WHEN 'D' THEN 'by (defined) Days' WHEN 'P' THEN 'by Period' ELSE '' END)");
            	    
            // A blank sm_fuunit reads 'Seconds', so only NULL or an unlisted code gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_slcmacts_UnitsOfExpiryTimeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_slcmacts_UnitsOfExpiryTimeDisplayText",
                    "(CASE [<<alias>>].[sm_fuunit] WHEN '' THEN 'Seconds' WHEN 'D' THEN 'Days' WHEN 'H' THEN 'Hours' WHEN 'M' THEN 'Minutes' ELSE '' END)");
            	    
            // A constant 'S' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_slcmacts_SystemContact_082f46c1f5044569b131cbbf792d8f4d"))
                ExpandCalculatedField(command, "_Calculation_joinfield_slcmacts_SystemContact_082f46c1f5044569b131cbbf792d8f4d",
                    "'S'");
            	    
            // lk_type has eight codes. 'G' reads 'Region' and 'Y' reads 'Customer Type'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_slook_TypeCodeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_slook_TypeCodeDisplayText",
                    "(CASE [<<alias>>].[lk_type] WHEN 'A' THEN 'CM Action Type' WHEN 'C' THEN 'CM Group' WHEN 'D' THEN 'Despatch Method' WHEN 'G' THEN 'Region' WHEN 'O' THEN 'CM Outcome Type' WHEN 'R' THEN 'Delivery Route' WHEN 'T' THEN 'Territory' WHEN 'Y' THEN 'Customer Type' ELSE '' END)");
            	    
            // A blank sn_estore reads 'Never active', 'Y' reads 'Currently active' and 'N' reads
            // 'Formerly active'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sname_GatewayFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sname_GatewayFlagDisplayText",
                    "(CASE [<<alias>>].[sn_estore] WHEN '' THEN 'Never active' WHEN 'Y' THEN 'Currently active' WHEN 'N' THEN 'Formerly active' ELSE '' END)");
            	    
            // sn_ovravmt 0 to 2.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sname_SdOvrAdjustmentMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sname_SdOvrAdjustmentMethodDisplayText",
                    "(CASE [<<alias>>].[sn_ovravmt] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement DiscountountVAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // A constant 'C' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CreditManagementGroup_a83a6bfb8b8c47418c77697451f5ffee"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CreditManagementGroup_a83a6bfb8b8c47418c77697451f5ffee",
                    "'C'");
            	    
            // A constant 'S'. The entry below has the same middle name and a decimal constant.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerCorrespondenceHistories_bd4b745f55ad4aa8b8de55cd73359e69"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerCorrespondenceHistories_bd4b745f55ad4aa8b8de55cd73359e69",
                    "'S'");
            	    
            // CAST of 1 to decimal. It gives a numeric fixed value where the entry above gives a
            // string.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerCorrespondenceHistories_06f423ab3437412a9b1dd78d3fa0a874"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerCorrespondenceHistories_06f423ab3437412a9b1dd78d3fa0a874",
                    "CAST ((1) AS decimal)");
            	    
            // A constant 'G' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerRegion_98af5ba0985f442f92350013608cda2e"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerRegion_98af5ba0985f442f92350013608cda2e",
                    "'G'");
            
            // A constant 'T' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerTerritory_f9edea57fccf4750927e4b1c46857f6d"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerTerritory_f9edea57fccf4750927e4b1c46857f6d",
                    "'T'");
            	    
            // A constant 'S' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerNotes_fe7dd67d63944f20acb97f2800fce21c"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerNotes_fe7dd67d63944f20acb97f2800fce21c",
                    "'S'");
            	    
            // A constant empty string for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerProfileByAccountCode_ee1934d3cd314f21b4bc6cd460b109e9"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerProfileByAccountCode_ee1934d3cd314f21b4bc6cd460b109e9",
                    "''");
            	    
            // A constant empty string for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerProfileByProfileCode_ac37e5b92e3d45dea28d3635c806edfb"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerProfileByProfileCode_ac37e5b92e3d45dea28d3635c806edfb",
                    "''");
            	    
            // A constant empty string for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerTermsByAccountCode_4e17464a07d84d3bada2cb4c49fb19f0"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerTermsByAccountCode_4e17464a07d84d3bada2cb4c49fb19f0",
                    "''");
            	    
            // A constant empty string for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerTermsByTermsCode_a4dd9c6277a74d3a84934bf8e9b4ebe8"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerTermsByTermsCode_a4dd9c6277a74d3a84934bf8e9b4ebe8",
                    "''");
            	    
            // A constant 'S' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerContacts_5e0edaebbeb745b3854ee0a1f13433f1"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerContacts_5e0edaebbeb745b3854ee0a1f13433f1",
                    "'S'");
            	    
            // A constant 'S' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_SalesVatDataCollections_6c49beab6cb54aa180c528902eb38b29"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_SalesVatDataCollections_6c49beab6cb54aa180c528902eb38b29",
                    "'S'");
            	    
            // A constant 'Y' for this join.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_CustomerType_333a28b809ea486fb4995be3865b3ed9"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_CustomerType_333a28b809ea486fb4995be3865b3ed9",
                    "'Y'");
            	    
            // A constant bit 0 placeholder. It compares as false, so a join on it only matches
            // rows whose bit column is 0.
            if (command.CommandText.Contains("_Calculation_joinfield_sname_SOPHeaders_b3606e95e2d04c75b6bbc5f63c000eb0"))
                ExpandCalculatedField(command, "_Calculation_joinfield_sname_SOPHeaders_b3606e95e2d04c75b6bbc5f63c000eb0",
                    "CAST ((0) AS bit)");
            	    
            // sx_type has eight codes, covering both 'R' and 'P'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_snoml_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_snoml_TypeDisplayText",
                    "(CASE [<<alias>>].[sx_type] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' WHEN 'A' THEN 'Adjust' WHEN 'R' THEN 'Receipt' WHEN 'D' THEN 'Discount' WHEN 'P' THEN 'Payment' WHEN 'F' THEN 'Refund' WHEN 'B' THEN 'Brought Forward' ELSE '' END)");
            	    
            // Adds 'A' ('Advanced') to the yes/no pattern for sx_done.
            if (command.CommandText.Contains("_Calculation_enumdisplay_snoml_TransferredDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_snoml_TransferredDisplayText",
                    "(CASE [<<alias>>].[sx_done] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' WHEN 'A' THEN 'Advanced' ELSE '' END)");
            	    
            // The yes/no mapping for sp_advance.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sparm_AdvancedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sparm_AdvancedDisplayText",
                    "(CASE [<<alias>>].[sp_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for sp_zero.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sparm_ZeroBalancesDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sparm_ZeroBalancesDisplayText",
                    "(CASE [<<alias>>].[sp_zero] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for sp_cost.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sparm_CostOfSaleDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sparm_CostOfSaleDisplayText",
                    "(CASE [<<alias>>].[sp_cost] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for sp_statcr.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sparm_StatementCreditDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sparm_StatementCreditDisplayText",
                    "(CASE [<<alias>>].[sp_statcr] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for sp_slcntr.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sparm_UseAnalCodeForCcDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sparm_UseAnalCodeForCcDisplayText",
                    "(CASE [<<alias>>].[sp_slcntr] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // sp_dlmeth 1 reads 'By Period' and 2 reads 'By Due Date'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sparm_DebtorsLtr1MethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sparm_DebtorsLtr1MethodDisplayText",
                    "(CASE [<<alias>>].[sp_dlmeth] WHEN (1) THEN 'By Period' WHEN (2) THEN 'By Due Date' ELSE '' END)");
            	    
            // sp_adjsvmt 0 and 1 each read as a two-part label. The spacing inside the literal is
            // returned as written.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sparm_SdVatAdjustmentMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sparm_SdVatAdjustmentMethodDisplayText",
                    "(CASE [<<alias>>].[sp_adjsvmt] WHEN (0) THEN 'Credit Note /  Not Applicable' WHEN (1) THEN 'VAT Adjustment / Discount' ELSE '' END)");
            	    
            // The yes/no mapping for ss_qtyind.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ssale_QuantityIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ssale_QuantityIndicatorDisplayText",
                    "(CASE [<<alias>>].[ss_qtyind] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for ss_costind.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ssale_CstIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ssale_CstIndicatorDisplayText",
                    "(CASE [<<alias>>].[ss_costind] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // sr_termtyp 1 to 3, with the same labels as pterms.
            if (command.CommandText.Contains("_Calculation_enumdisplay_sterms_DueDateTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_sterms_DueDateTypeDisplayText",
                    "(CASE [<<alias>>].[sr_termtyp] WHEN (1) THEN 'Number of days after invoice date' WHEN (2) THEN 'Specific day of month after invoice month' WHEN (3) THEN 'Specific day of month And 1 after invoice month' ELSE '' END)");
            	    
            // st_trtype has seven codes. 'R' reads 'Receipt'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_stran_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_stran_TypeDisplayText",
                    "(CASE [<<alias>>].[st_trtype] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' WHEN 'A' THEN 'Adjust' WHEN 'R' THEN 'Receipt' WHEN 'D' THEN 'Discount' WHEN 'F' THEN 'Refund' WHEN 'B' THEN 'Brought Forward' ELSE '' END)");
            	    
            // A blank st_paid reads 'Not Paid'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_stran_PaidIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_stran_PaidIndicatorDisplayText",
                    "(CASE [<<alias>>].[st_paid] WHEN '' THEN 'Not Paid' WHEN 'A' THEN 'Alloc' WHEN 'B' THEN 'Balance' WHEN 'P' THEN 'Paid' ELSE '' END)");
            	    
            // The yes/no mapping for st_advance.
            if (command.CommandText.Contains("_Calculation_enumdisplay_stran_AdvancedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_stran_AdvancedDisplayText",
                    "(CASE [<<alias>>].[st_advance] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // st_adjsv 0 to 2.
            if (command.CommandText.Contains("_Calculation_enumdisplay_stran_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_stran_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[st_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement DiscountountVAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // The same column name as slook, but different codes. Here 'A' gives '', and 'L', 'M'
            // and 'N' are labelled.
            if (command.CommandText.Contains("_Calculation_enumdisplay_vlook_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_vlook_TypeDisplayText",
                    "(CASE [<<alias>>].[lk_type] WHEN 'L' THEN 'Delivery Terms' WHEN 'M' THEN 'Transport Mode' WHEN 'N' THEN 'Nature of Transaction' ELSE '' END)");
            	    
            // '2' and '4' are character codes, not numbers, so they are quoted. A blank wd_payfrq
            // reads 'Not Paid'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wclndr_PayFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wclndr_PayFrequencyDisplayText",
                    "(CASE [<<alias>>].[wd_payfrq] WHEN '' THEN 'Not Paid' WHEN '2' THEN '2-Weekly' WHEN '4' THEN '4-Weekly' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // wco_q01 0 reads 'No' and 1 reads 'Yes'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wconf_EpsFinalQuest01DisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wconf_EpsFinalQuest01DisplayText",
                    "(CASE [<<alias>>].[wco_q01] WHEN (0) THEN 'No' WHEN (1) THEN 'Yes' ELSE '' END)");
            	    
            // wco_empal 0 to 2 each get a sentence-length label.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wconf_EmploymentAllowanceIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wconf_EmploymentAllowanceIndicatorDisplayText",
                    "(CASE [<<alias>>].[wco_empal] WHEN (0) THEN 'Dont inform QUASALIX' WHEN (1) THEN 'Employer has started claiming employment allowance.' WHEN (2) THEN 'Employer is not (or is no longer) claiming employment allowance.' ELSE '' END)");
            	    
            // wcr_lfuelt has four codes. 'H' reads 'Hybrid'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wcrbnft_FuelTypeLastperiodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wcrbnft_FuelTypeLastperiodDisplayText",
                    "(CASE [<<alias>>].[wcr_lfuelt] WHEN 'A' THEN 'Other (All)' WHEN 'D' THEN 'Diesel' WHEN 'E' THEN 'Electric' WHEN 'H' THEN 'Hybrid' ELSE '' END)");
            	    
            // The same four fuel codes for wcr_cfuelt.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wcrbnft_FuelTypeThisPeriodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wcrbnft_FuelTypeThisPeriodDisplayText",
                    "(CASE [<<alias>>].[wcr_cfuelt] WHEN 'A' THEN 'Other (All)' WHEN 'D' THEN 'Diesel' WHEN 'E' THEN 'Electric' WHEN 'H' THEN 'Hybrid' ELSE '' END)");
            	    
            // '6' is a character code here. 'Y' reads 'Payslip' and 'W' reads 'Welcome'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wcvrlett_DocumentTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wcvrlett_DocumentTypeDisplayText",
                    "(CASE [<<alias>>].[wcl_doctyp] WHEN '6' THEN 'P60' WHEN 'P' THEN 'Password' WHEN 'W' THEN 'Welcome' WHEN 'Y' THEN 'Payslip' ELSE '' END)");
            	    
            // wcl_lettyp 'D' or 'E' map to two cover-letter types.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wcvrlett_LetterTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wcvrlett_LetterTypeDisplayText",
                    "(CASE [<<alias>>].[wcl_lettyp] WHEN 'D' THEN 'Default E-mail Cover' WHEN 'E' THEN 'Payroll Group E-mail Cover' ELSE '' END)");
            	    
            // wao_type 1 to 11. For example, 3 reads 'DEO' and 8 reads 'Admin Fee'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_weaos_AttachOrderTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_weaos_AttachOrderTypeDisplayText",
                    "(CASE [<<alias>>].[wao_type] WHEN (1) THEN 'Priority AEO' WHEN (2) THEN 'Non-Priority AEO' WHEN (3) THEN 'DEO' WHEN (4) THEN 'CCAEO' WHEN (5) THEN 'CTAEO' WHEN (6) THEN 'EA' WHEN (7) THEN 'CMA' WHEN (8) THEN 'Admin Fee' WHEN (9) THEN 'MCF' WHEN (10) THEN 'DEA Table' WHEN (11) THEN 'DEA Fixed' ELSE '' END)");
            	    
            // Both 0 and 1 read 'None'. 2 reads 'Left' and 8 reads 'Deceased'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_weaos_Reason1DisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_weaos_Reason1DisplayText",
                    "(CASE [<<alias>>].[wao_rsn1] WHEN (0) THEN 'None' WHEN (1) THEN 'None' WHEN (2) THEN 'Left' WHEN (3) THEN 'SSP' WHEN (4) THEN 'SMP' WHEN (5) THEN 'SPP' WHEN (6) THEN 'Prot Earn' WHEN (7) THEN 'IncomeChange' WHEN (8) THEN 'Deceased' ELSE '' END)");
            	    
            // The same reason list for wao_rsn2.
            if (command.CommandText.Contains("_Calculation_enumdisplay_weaos_Reason2DisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_weaos_Reason2DisplayText",
                    "(CASE [<<alias>>].[wao_rsn2] WHEN (0) THEN 'None' WHEN (1) THEN 'None' WHEN (2) THEN 'Left' WHEN (3) THEN 'SSP' WHEN (4) THEN 'SMP' WHEN (5) THEN 'SPP' WHEN (6) THEN 'Prot Earn' WHEN (7) THEN 'IncomeChange' WHEN (8) THEN 'Deceased' ELSE '' END)");
            	    
            // wao_deotyp 0 to 3. 0 reads 'Non-DEO'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_weaos_DeoTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_weaos_DeoTypeDisplayText",
                    "(CASE [<<alias>>].[wao_deotyp] WHEN (0) THEN 'Non-DEO' WHEN (1) THEN '1993 DEO' WHEN (2) THEN '2003 DEO' WHEN (3) THEN '2012 DEO' ELSE '' END)");
            	    
            // A constant 'W'. The entry below supplies a decimal constant for the same name.
            if (command.CommandText.Contains("_Calculation_joinfield_webp60_SalesCorrespHistory_7f5de3f824b1477fba9b107fa7b9779b"))
                ExpandCalculatedField(command, "_Calculation_joinfield_webp60_SalesCorrespHistory_7f5de3f824b1477fba9b107fa7b9779b",
                    "'W'");
            	    
            // CAST of 4 to decimal, a fixed numeric value in the join key.
            if (command.CommandText.Contains("_Calculation_joinfield_webp60_SalesCorrespHistory_7af509b082d94ebf91e51c7580caeeb8"))
                ExpandCalculatedField(command, "_Calculation_joinfield_webp60_SalesCorrespHistory_7af509b082d94ebf91e51c7580caeeb8",
                    "CAST ((4) AS decimal)");
            	    
            // A blank wna_payfrq reads 'Not Paid'. '2', '4', 'M' and 'W' are frequencies.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_PayFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_PayFrequencyDisplayText",
                    "(CASE [<<alias>>].[wna_payfrq] WHEN '' THEN 'Not Paid' WHEN '2' THEN '2-Weekly' WHEN '4' THEN '4-Weekly' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // Unlike the others, an unknown or NULL wna_yearrv gives '0' instead of ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_TaxYearRevisedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_TaxYearRevisedDisplayText",
                    "(CASE [<<alias>>].[wna_yearrv] WHEN (0) THEN 'Not revised' WHEN (1) THEN 'Revised (not yet included in prior year FPS)' WHEN (2) THEN 'Revised (included in a prior year FPS)' ELSE '0' END)");
            	    
            // wna_lvr has seven codes. The commas inside the labels are part of the quoted
            // strings, not column separators.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_LeaverStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_LeaverStatusDisplayText",
                    "(CASE [<<alias>>].[wna_lvr] WHEN '' THEN 'Not Left' WHEN 'L' THEN 'Leaver this period' WHEN 'D' THEN 'Employee has left' WHEN 'H' THEN 'Employee left in previous year, details are retained for reporting' WHEN 'I' THEN 'Interim leaver' WHEN 'R' THEN 'Employee has been re-instated' WHEN 'X' THEN 'Employee has left, details will be erased from file on the next update' ELSE '' END)");
            	    
            // The same leaver list for wna_lvr_rev.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_LeaverStatusRevisedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_LeaverStatusRevisedDisplayText",
                    "(CASE [<<alias>>].[wna_lvr_rev] WHEN '' THEN 'Not Left' WHEN 'L' THEN 'Leaver this period' WHEN 'D' THEN 'Employee has left' WHEN 'H' THEN 'Employee left in previous year, details are retained for reporting' WHEN 'I' THEN 'Interim leaver' WHEN 'R' THEN 'Employee has been re-instated' WHEN 'X' THEN 'Employee has left, details will be erased from file on the next update' ELSE '' END)");
            	    
            // A blank wna_dirctr reads 'Standard'. 'S' and 'T' have their own labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_DirectorStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_DirectorStatusDisplayText",
                    "(CASE [<<alias>>].[wna_dirctr] WHEN '' THEN 'Standard' WHEN 'S' THEN 'Payment on Account' WHEN 'T' THEN 'Special' ELSE '' END)");
            	    
            // The same mapping for wna_dirctr_rev.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_DirectorStatusRevisedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_DirectorStatusRevisedDisplayText",
                    "(CASE [<<alias>>].[wna_dirctr_rev] WHEN '' THEN 'Standard' WHEN 'S' THEN 'Payment on Account' WHEN 'T' THEN 'Special' ELSE '' END)");
            
            // The yes/no mapping for wna_wk1flg.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_Week1Month1DisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_Week1Month1DisplayText",
                    "(CASE [<<alias>>].[wna_wk1flg] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wna_wk1flg_rev. The _rev suffix keeps its reference distinct
            // in the bracket match.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_Week1Month1RevisedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_Week1Month1RevisedDisplayText",
                    "(CASE [<<alias>>].[wna_wk1flg_rev] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // A blank wna_stcde reads 'Rest of UK Tax Payer'. 'S' and 'C' have their own labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_ScottishCodePrefixDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_ScottishCodePrefixDisplayText",
                    "(CASE [<<alias>>].[wna_stcde] WHEN '' THEN 'Rest of UK Tax Payer' WHEN 'S' THEN 'Scottish Taxpayer' WHEN 'C' THEN 'Welsh Taxpayer' ELSE '' END)");
            	    
            // The same mapping for wna_stcde_rev.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenarc_ScottishCodePrefixRevisedDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenarc_ScottishCodePrefixRevisedDisplayText",
                    "(CASE [<<alias>>].[wna_stcde_rev] WHEN '' THEN 'Rest of UK Tax Payer' WHEN 'S' THEN 'Scottish Taxpayer' WHEN 'C' THEN 'Welsh Taxpayer' ELSE '' END)");
            	    
            // wae_lcat 1 to 5. 0 gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenrol_CategoryLastperiodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenrol_CategoryLastperiodDisplayText",
                    "(CASE [<<alias>>].[wae_lcat] WHEN (1) THEN 'None' WHEN (2) THEN 'EJ' WHEN (3) THEN 'NEJ' WHEN (4) THEN 'EW' WHEN (5) THEN 'Not Applicable' ELSE '' END)");
            	    
            // The same category list for wae_ccat.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenrol_CategoryThisPeriodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenrol_CategoryThisPeriodDisplayText",
                    "(CASE [<<alias>>].[wae_ccat] WHEN (1) THEN 'None' WHEN (2) THEN 'EJ' WHEN (3) THEN 'NEJ' WHEN (4) THEN 'EW' WHEN (5) THEN 'Not Applicable' ELSE '' END)");
            	    
            // 0 and 1 both read 'None'. The list runs to 13 ('Re-Enrolled').
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenrol_StatusLastperiodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenrol_StatusLastperiodDisplayText",
                    "(CASE [<<alias>>].[wae_lstat] WHEN (0) THEN 'None' WHEN (1) THEN 'None' WHEN (2) THEN 'Auto-Enrolled' WHEN (3) THEN 'Postponed' WHEN (4) THEN 'Opted-In' WHEN (5) THEN 'Opted-Out' WHEN (6) THEN 'Joined' WHEN (7) THEN 'Ceased' WHEN (8) THEN 'Already in QS' WHEN (9) THEN 'DB/Hybrid' WHEN (10) THEN 'Not Applicable' WHEN (11) THEN 'Immed. Assess' WHEN (12) THEN 'Cycl. Assess' WHEN (13) THEN 'Re-Enrolled' ELSE '' END)");
            	    
            // The same status list for wae_cstat.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenrol_StatusThisPeriodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenrol_StatusThisPeriodDisplayText",
                    "(CASE [<<alias>>].[wae_cstat] WHEN (0) THEN 'None' WHEN (1) THEN 'None' WHEN (2) THEN 'Auto-Enrolled' WHEN (3) THEN 'Postponed' WHEN (4) THEN 'Opted-In' WHEN (5) THEN 'Opted-Out' WHEN (6) THEN 'Joined' WHEN (7) THEN 'Ceased' WHEN (8) THEN 'Already in QS' WHEN (9) THEN 'DB/Hybrid' WHEN (10) THEN 'Not Applicable' WHEN (11) THEN 'Immed. Assess' WHEN (12) THEN 'Cycl. Assess' WHEN (13) THEN 'Re-Enrolled' ELSE '' END)");
            	    
            // wae_pptyp 1 to 4. 1 reads 'Not Applicable'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenrol_PostponementTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenrol_PostponementTypeDisplayText",
                    "(CASE [<<alias>>].[wae_pptyp] WHEN (1) THEN 'Not Applicable' WHEN (2) THEN 'Staging' WHEN (3) THEN 'Starter' WHEN (4) THEN 'EJ' ELSE '' END)");
            	    
            // wae_pnotyp 1 to 6. 6 reads 'Single Notice'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenrol_PostponeNoteTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenrol_PostponeNoteTypeDisplayText",
                    "(CASE [<<alias>>].[wae_pnotyp] WHEN (1) THEN 'Not Applicable' WHEN (2) THEN 'Gen. A' WHEN (3) THEN 'Gen. B' WHEN (4) THEN 'Tail. JH' WHEN (5) THEN 'Tail. EW' WHEN (6) THEN 'Single Notice' ELSE '' END)");
            	    
            // wae_opmthd 0 to 2.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wenrol_OptOutMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wenrol_OptOutMethodDisplayText",
                    "(CASE [<<alias>>].[wae_opmthd] WHEN (0) THEN 'Apply setting from Scheme' WHEN (1) THEN 'Opted-out with the employer' WHEN (2) THEN 'Opted-out directly with pen. provider' ELSE '' END)");
            	    
            // Codes 0 and 2 both read 'Value', and only 1 reads 'Per'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wepen_EmployerContValueOrPercDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wepen_EmployerContValueOrPercDisplayText",
                    "(CASE [<<alias>>].[wep_erper] WHEN (0) THEN 'Value' WHEN (1) THEN 'Per' WHEN (2) THEN 'Value' ELSE '' END)");
            	    
            // The same three-way mapping for wep_eeper.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wepen_EmployeeContValueOrPercDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wepen_EmployeeContValueOrPercDisplayText",
                    "(CASE [<<alias>>].[wep_eeper] WHEN (0) THEN 'Value' WHEN (1) THEN 'Per' WHEN (2) THEN 'Value' ELSE '' END)");
            	    
            // The same three-way mapping for wep_avcper.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wepen_EmployeeAvcValueOrPercDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wepen_EmployeeAvcValueOrPercDisplayText",
                    "(CASE [<<alias>>].[wep_avcper] WHEN (0) THEN 'Value' WHEN (1) THEN 'Per' WHEN (2) THEN 'Value' ELSE '' END)");
            	    
            // wep_rsn 0 to 11. The doubled space inside one label is kept in the output.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wepen_ContributionReasonDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wepen_ContributionReasonDisplayText",
                    "(CASE [<<alias>>].[wep_rsn] WHEN (0) THEN 'Not applicable' WHEN (1) THEN 'Left employee' WHEN (2) THEN 'Temporary  absent' WHEN (3) THEN 'On family leave' WHEN (4) THEN 'Chosen to stop contr.' WHEN (5) THEN 'Insufficient earnings' WHEN (6) THEN 'Transfer to a different pay. src.' WHEN (7) THEN 'Changing their group' WHEN (8) THEN 'Changed group.' WHEN (9) THEN 'Opted-out' WHEN (10) THEN 'Contr. to be paid for more than one enrol.' WHEN (11) THEN 'Employer duties' ELSE '' END)");
            	    
            // wep_lphold 0 reads 'No' and 1 reads 'Yes'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wepen_HoldOntoContLastperiodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wepen_HoldOntoContLastperiodDisplayText",
                    "(CASE [<<alias>>].[wep_lphold] WHEN (0) THEN 'No' WHEN (1) THEN 'Yes' ELSE '' END)");
            	    
            // The same mapping for wep_tphold.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wepen_HoldOntoContThisPeriodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wepen_HoldOntoContThisPeriodDisplayText",
                    "(CASE [<<alias>>].[wep_tphold] WHEN (0) THEN 'No' WHEN (1) THEN 'Yes' ELSE '' END)");
            	    
            // No blank code is listed here, so an empty wph_payfrq reads '' instead of 'Not Paid'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wephld_PayFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wephld_PayFrequencyDisplayText",
                    "(CASE [<<alias>>].[wph_payfrq] WHEN '2' THEN '2-Weekly' WHEN '4' THEN '4-Weekly' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // wph_lprel 0 to 2 map to three release states.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wephld_ReleasedIndicatorLastperiodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wephld_ReleasedIndicatorLastperiodDisplayText",
                    "(CASE [<<alias>>].[wph_lprel] WHEN (0) THEN 'not yet released' WHEN (1) THEN 'has been released' WHEN (2) THEN 'not to be released' ELSE '' END)");
            	    
            // The same release mapping for wph_tprel.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wephld_ReleasedIndicatorThisPeriodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wephld_ReleasedIndicatorThisPeriodDisplayText",
                    "(CASE [<<alias>>].[wph_tprel] WHEN (0) THEN 'not yet released' WHEN (1) THEN 'has been released' WHEN (2) THEN 'not to be released' ELSE '' END)");
            	    
            // wi_sspqual has six letter codes. 'W' reads 'Waiting Day'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wesspt_QualifyingIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wesspt_QualifyingIndicatorDisplayText",
                    "(CASE [<<alias>>].[wi_sspqual] WHEN 'A' THEN 'Non PIW Day' WHEN 'N' THEN 'Non-Qualifying Day' WHEN 'P' THEN 'Payment Calculationulated or Paid' WHEN 'S' THEN 'Qualifying Day' WHEN 'W' THEN 'Waiting Day' WHEN 'X' THEN 'X Day' ELSE '' END)");
            	    
            // A blank wgo_latersn reads ' Not Applicable', with a leading space. Letters 'A' to
            // 'H' map to reasons.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wgonf_LatePayeReasonDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wgonf_LatePayeReasonDisplayText",
                    "(CASE [<<alias>>].[wgo_latersn] WHEN '' THEN ' Not Applicable' WHEN 'A' THEN 'Notional payment (to expat)' WHEN 'B' THEN 'Notional payment (security)' WHEN 'C' THEN 'Notional payment (other)' WHEN 'D' THEN 'Paym Class 1 NIC but P11D/P9D tax' WHEN 'E' THEN 'No req. for ded. work. Sheet' WHEN 'F' THEN 'Impractical to report on the day' WHEN 'G' THEN 'Reasonable excuse' WHEN 'H' THEN 'Correction to earlier submission' ELSE '' END)");
            	    
            // A blank wh_payfreq reads 'Not Paid'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_whist_PayFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_whist_PayFrequencyDisplayText",
                    "(CASE [<<alias>>].[wh_payfreq] WHEN '' THEN 'Not Paid' WHEN '2' THEN '2-Weekly' WHEN '4' THEN '4-Weekly' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // The yes/no mapping for wh_wk1flg.
            if (command.CommandText.Contains("_Calculation_enumdisplay_whist_WeekMonth1FlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_whist_WeekMonth1FlagDisplayText",
                    "(CASE [<<alias>>].[wh_wk1flg] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // wh_aecat 1 to 5, the same as the wenrol category list.
            if (command.CommandText.Contains("_Calculation_enumdisplay_whist_AeCategoryThisPeriodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_whist_AeCategoryThisPeriodDisplayText",
                    "(CASE [<<alias>>].[wh_aecat] WHEN (1) THEN 'None' WHEN (2) THEN 'EJ' WHEN (3) THEN 'NEJ' WHEN (4) THEN 'EW' WHEN (5) THEN 'Not Applicable' ELSE '' END)");
            	    
            // wh_aestat 0 to 13, the same as the wenrol status list.
            if (command.CommandText.Contains("_Calculation_enumdisplay_whist_AeStatusThisPeriodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_whist_AeStatusThisPeriodDisplayText",
                    "(CASE [<<alias>>].[wh_aestat] WHEN (0) THEN 'None' WHEN (1) THEN 'None' WHEN (2) THEN 'Auto-Enrolled' WHEN (3) THEN 'Postponed' WHEN (4) THEN 'Opted-In' WHEN (5) THEN 'Opted-Out' WHEN (6) THEN 'Joined' WHEN (7) THEN 'Ceased' WHEN (8) THEN 'Already in QS' WHEN (9) THEN 'DB/Hybrid' WHEN (10) THEN 'Not Applicable' WHEN (11) THEN 'Immed. Assess' WHEN (12) THEN 'Cycl. Assess' WHEN (13) THEN 'Re-Enrolled' ELSE '' END)");
            	    
            // wh_aepptyp 1 to 4.
            if (command.CommandText.Contains("_Calculation_enumdisplay_whist_AePostponeTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_whist_AePostponeTypeDisplayText",
                    "(CASE [<<alias>>].[wh_aepptyp] WHEN (1) THEN 'Not Applicable' WHEN (2) THEN 'Staging' WHEN (3) THEN 'Starter' WHEN (4) THEN 'EJ' ELSE '' END)");
            	    
            // A constant 'W'. The entry below gives the decimal partner for this name.
            if (command.CommandText.Contains("_Calculation_joinfield_whist_SalesCorrespHistory_f0efcfef41dd4ae48e25d7ae6c510803"))
                ExpandCalculatedField(command, "_Calculation_joinfield_whist_SalesCorrespHistory_f0efcfef41dd4ae48e25d7ae6c510803",
                    "'W'");
            	    
            // CAST of 3 to decimal. It differs from the webp60 entry, which uses 4.
            if (command.CommandText.Contains("_Calculation_joinfield_whist_SalesCorrespHistory_c8ba7521076445bcb6c5a527132ae20b"))
                ExpandCalculatedField(command, "_Calculation_joinfield_whist_SalesCorrespHistory_c8ba7521076445bcb6c5a527132ae20b",
                    "CAST ((3) AS decimal)");
            	    
            // w4_payfrq has no blank entry, so an empty value reads ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_whtran_PaymentFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_whtran_PaymentFrequencyDisplayText",
                    "(CASE [<<alias>>].[w4_payfrq] WHEN '2' THEN '2-Weekly' WHEN '4' THEN '4-Weekly' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // A blank wn_dirctr reads 'Standard'. 'S' reads a label with a doubled space, returned
            // as written.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_DirFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_DirFlagDisplayText",
                    "(CASE [<<alias>>].[wn_dirctr] WHEN '' THEN 'Standard' WHEN 'S' THEN 'Payment  on Account' WHEN 'T' THEN 'Special' ELSE '' END)");
            	    
            // wn_lvr has the same seven leaver codes as wenarc.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_LvrStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_LvrStatusDisplayText",
                    "(CASE [<<alias>>].[wn_lvr] WHEN '' THEN 'Not Left' WHEN 'L' THEN 'Leaver this period' WHEN 'D' THEN 'Employee has left' WHEN 'H' THEN 'Employee left in previous year, details are retained for reporting' WHEN 'I' THEN 'Interim leaver' WHEN 'R' THEN 'Employee has been re-instated' WHEN 'X' THEN 'Employee has left, details will be erased from file on the next update' ELSE '' END)");
            
            // The yes/no mapping for wn_wk1flg.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_Wk1Mth1FlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_Wk1Mth1FlagDisplayText",
                    "(CASE [<<alias>>].[wn_wk1flg] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // wn_sex 'F' or 'M'. Any other value gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_SexDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_SexDisplayText",
                    "(CASE [<<alias>>].[wn_sex] WHEN 'F' THEN 'Female' WHEN 'M' THEN 'Male' ELSE '' END)");
            	    
            // A blank wn_payfrq reads 'Not Paid'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_PayFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_PayFrequencyDisplayText",
                    "(CASE [<<alias>>].[wn_payfrq] WHEN '' THEN 'Not Paid' WHEN '2' THEN '2-Weekly' WHEN '4' THEN '4-Weekly' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // A blank wn_ovride reads 'Neither'. 'B', 'T' and 'I' have their own labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_OvrFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_OvrFlagDisplayText",
                    "(CASE [<<alias>>].[wn_ovride] WHEN '' THEN 'Neither' WHEN 'B' THEN 'Both NI and Tax' WHEN 'T' THEN 'Tax' WHEN 'I' THEN 'NI' ELSE '' END)");
            	    
            // The yes/no mapping for wn_new.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_NewEmployeeFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_NewEmployeeFlagDisplayText",
                    "(CASE [<<alias>>].[wn_new] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The same three-way tax-region mapping as wenarc, read from wn_stcde.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_ScottishCodePrefixDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_ScottishCodePrefixDisplayText",
                    "(CASE [<<alias>>].[wn_stcde] WHEN '' THEN 'Rest of UK Tax Payer' WHEN 'S' THEN 'Scottish Taxpayer' WHEN 'C' THEN 'Welsh Taxpayer' ELSE '' END)");
            	    
            // The yes/no mapping for wn_prvwk1.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_Week1AtPrevPeriodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_Week1AtPrevPeriodDisplayText",
                    "(CASE [<<alias>>].[wn_prvwk1] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // wn_p45sprv 0 to 3. 0 reads 'Not Provided'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_P45StatusPreviousEmpDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_P45StatusPreviousEmpDisplayText",
                    "(CASE [<<alias>>].[wn_p45sprv] WHEN (0) THEN 'Not Provided' WHEN (1) THEN 'Provided' WHEN (2) THEN 'Required' WHEN (3) THEN 'Previous Pay' ELSE '' END)");
            	    
            // Numeric codes turn into single letters: 0 gives 'A', 1 gives 'B' and 2 gives 'C'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_P46StatementClassPreviousEmpDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_P46StatementClassPreviousEmpDisplayText",
                    "(CASE [<<alias>>].[wn_p46sprv] WHEN (0) THEN 'A' WHEN (1) THEN 'B' WHEN (2) THEN 'C' ELSE '' END)");
            	    
            // The yes/no mapping for wn_w1m1prv.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_Wk1Mth1PreviousEmpDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_Wk1Mth1PreviousEmpDisplayText",
                    "(CASE [<<alias>>].[wn_w1m1prv] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // 0 gives 'W' and 1 gives 'M'. Any other value gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_Wk1Mth1TypePreviousEmpDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_Wk1Mth1TypePreviousEmpDisplayText",
                    "(CASE [<<alias>>].[wn_wmtyprv] WHEN (0) THEN 'W' WHEN (1) THEN 'M' ELSE '' END)");
            	    
            // A blank wn_latersn reads 'Not applicable' with no leading space, unlike the wgonf
            // entry.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_LatePayeReasonDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_LatePayeReasonDisplayText",
                    "(CASE [<<alias>>].[wn_latersn] WHEN '' THEN 'Not applicable' WHEN 'A' THEN 'Notional payment (to expat)' WHEN 'B' THEN 'Notional payment (security)' WHEN 'C' THEN 'Notional payment (other)' WHEN 'D' THEN 'Paym Class 1 NIC but P11D/P9D tax' WHEN 'E' THEN 'No req. for ded. work. sheet' WHEN 'F' THEN 'Impractical to report on the day' WHEN 'G' THEN 'Reasonable excuse' WHEN 'H' THEN 'Correction to earlier submission' ELSE '' END)");
            	    
            // wn_pwxretn 0 to 2 map to three retention rules.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wname_PssRetainIndicatorDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wname_PssRetainIndicatorDisplayText",
                    "(CASE [<<alias>>].[wn_pwxretn] WHEN (0) THEN 'Retain until current Year End' WHEN (1) THEN 'Retain past Year End for no. of periods in Set Options' WHEN (2) THEN 'Retain indefinitely' ELSE '' END)");
            	    
            // A constant 'W'. The entry below gives the decimal partner.
            if (command.CommandText.Contains("_Calculation_joinfield_wname_SalesCorrespHistories_9c9c78f4d76048ad972f855fbff11441"))
                ExpandCalculatedField(command, "_Calculation_joinfield_wname_SalesCorrespHistories_9c9c78f4d76048ad972f855fbff11441",
                    "'W'");
            	    
            // CAST of 3 to decimal, the same as the whist entry.
            if (command.CommandText.Contains("_Calculation_joinfield_wname_SalesCorrespHistories_674b6f26d51f4a3aa2d2935ade89c5c1"))
                ExpandCalculatedField(command, "_Calculation_joinfield_wname_SalesCorrespHistories_674b6f26d51f4a3aa2d2935ade89c5c1",
                    "CAST ((3) AS decimal)");
            	    
            // wx_type has eight codes. Some labels here are shortened, such as 'CashB' and
            // 'Purch'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wnoml_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wnoml_TypeDisplayText",
                    "(CASE [<<alias>>].[wx_type] WHEN 'A' THEN 'CashB' WHEN 'B' THEN 'Brought Forward' WHEN 'C' THEN 'Stock' WHEN 'F' THEN 'Asset' WHEN 'J' THEN 'Journal' WHEN 'P' THEN 'Purch' WHEN 'S' THEN 'Sales' WHEN 'W' THEN 'Payroll' ELSE '' END)");
            	    
            // The yes/no mapping for wx_done, with no 'A' code.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wnoml_TransferredDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wnoml_TransferredDisplayText",
                    "(CASE [<<alias>>].[wx_done] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // Only 'W' is labelled ('Week'). Every other w3_type value gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wp32tr_PostingTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wp32tr_PostingTypeDisplayText",
                    "(CASE [<<alias>>].[w3_type] WHEN 'W' THEN 'Week' ELSE '' END)");
            	    
            // WHEN order has no effect on the result here because each code is distinct. Code 0 is
            // listed between 2 and 4 without changing any mapping.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wparm_DefaultP14FormDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wparm_DefaultP14FormDisplayText",
                    "(CASE [<<alias>>].[wp_formtyp] WHEN (2) THEN 'QUASALIX P60' WHEN (0) THEN 'None' WHEN (4) THEN 'Pegasus P60' ELSE '' END)");
            
            // wp_p32freq 0 reads 'None', 1 reads 'Monthly' and 2 reads 'Quarterly'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wparm_P32PayFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wparm_P32PayFrequencyDisplayText",
                    "(CASE [<<alias>>].[wp_p32freq] WHEN (0) THEN 'None' WHEN (1) THEN 'Monthly' WHEN (2) THEN 'Quarterly' ELSE '' END)");
            	    
            // 1 reads 'None', and 2 and 3 give the two provider labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wparm_PensionProviderLinkDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wparm_PensionProviderLinkDisplayText",
                    "(CASE [<<alias>>].[wp_prvdr] WHEN (1) THEN 'None' WHEN (2) THEN 'NEST' WHEN (3) THEN 'NOW' ELSE '' END)");
            	    
            // Doubled quotes ('E''es AVC') are the SQL escape for a single apostrophe inside a
            // string literal. Removing one ends the literal early and breaks the whole command.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_TypeDisplayText",
                    "(CASE [<<alias>>].[wy_type] WHEN '' THEN 'Payment/Deduction' WHEN 'A' THEN 'Accumul.' WHEN 'B' THEN 'Benefit' WHEN 'C' THEN 'Charity' WHEN 'D' THEN 'OSPP Birth' WHEN 'E' THEN 'OSPP Adopt' WHEN 'F' THEN 'SAP' WHEN 'H' THEN 'Hol Pay' WHEN 'I' THEN 'CIHP' WHEN 'J' THEN 'AS/ShPP Br' WHEN 'K' THEN 'AS/ShPP Ad' WHEN 'L' THEN 'Student Loan' WHEN 'M' THEN 'SMP' WHEN 'N' THEN 'NI Adjustment' WHEN 'O' THEN 'Att.Ord.' WHEN 'P' THEN 'Pension' WHEN 'R' THEN 'Reducing' WHEN 'S' THEN 'SSP' WHEN 'T' THEN 'SMP TopUp' WHEN 'V' THEN 'E''es AVC' WHEN 'W' THEN 'Tax Cr.' WHEN 'X' THEN 'E''ers Pen' WHEN 'U' THEN 'SPBP' WHEN 'G' THEN 'Postgraduate Loan' WHEN 'Q' THEN 'SNCP' ELSE '' END)");
            	    
            // The yes/no mapping for wy_pzero.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_PrtIfZeroDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_PrtIfZeroDisplayText",
                    "(CASE [<<alias>>].[wy_pzero] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_mhol.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_MultHolidayDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_MultHolidayDisplayText",
                    "(CASE [<<alias>>].[wy_mhol] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_pbal.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_PrintBalanceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_PrintBalanceDisplayText",
                    "(CASE [<<alias>>].[wy_pbal] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_retain.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_RetainDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_RetainDisplayText",
                    "(CASE [<<alias>>].[wy_retain] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_taxable.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_TaxableDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_TaxableDisplayText",
                    "(CASE [<<alias>>].[wy_taxable] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_niable.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_NiableDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_NiableDisplayText",
                    "(CASE [<<alias>>].[wy_niable] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_penable.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_PensableDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_PensableDisplayText",
                    "(CASE [<<alias>>].[wy_penable] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_sspable.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_SspableDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_SspableDisplayText",
                    "(CASE [<<alias>>].[wy_sspable] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_holable.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_HolableDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_HolableDisplayText",
                    "(CASE [<<alias>>].[wy_holable] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // The yes/no mapping for wy_negbal.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_NegHolDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_NegHolDisplayText",
                    "(CASE [<<alias>>].[wy_negbal] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Y' THEN 'Yes' ELSE '' END)");
            	    
            // wy_aotype 0 reads 'non-AO'. Codes 1 to 11 use the same labels as weaos.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_AttachOrderTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_AttachOrderTypeDisplayText",
                    "(CASE [<<alias>>].[wy_aotype] WHEN (0) THEN 'non-AO' WHEN (1) THEN 'Priority AEO' WHEN (2) THEN 'Non-Priority AEO' WHEN (3) THEN 'DEO' WHEN (4) THEN 'CCAEO' WHEN (5) THEN 'CTAEO' WHEN (6) THEN 'EA' WHEN (7) THEN 'CMA' WHEN (8) THEN 'Admin Fee' WHEN (9) THEN 'MCF' WHEN (10) THEN 'DEA Table' WHEN (11) THEN 'DEA Fixed' ELSE '' END)");
            	    
            // wy_salstyp 0 to 2.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpayd_SalSacTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpayd_SalSacTypeDisplayText",
                    "(CASE [<<alias>>].[wy_salstyp] WHEN (0) THEN 'Not sal. sac.' WHEN (1) THEN 'Pension' WHEN (2) THEN 'Other' ELSE '' END)");
            	    
            // wpg_freq has no blank entry, so an empty value reads ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpngp_FrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpngp_FrequencyDisplayText",
                    "(CASE [<<alias>>].[wpg_freq] WHEN '2' THEN '2-Weekly' WHEN '4' THEN '4-Weekly' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // wpg_prvdr 1 to 3, with the same labels as wparm.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpngp_ProviderLinkDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpngp_ProviderLinkDisplayText",
                    "(CASE [<<alias>>].[wpg_prvdr] WHEN (1) THEN 'None' WHEN (2) THEN 'NEST' WHEN (3) THEN 'NOW' ELSE '' END)");
            	    
            // wps_erper 0 reads 'Undefined', 1 reads 'Percentage' and 2 reads 'Amount'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpnsc_EmployerContValueOrPercDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpnsc_EmployerContValueOrPercDisplayText",
                    "(CASE [<<alias>>].[wps_erper] WHEN (0) THEN 'Undefined' WHEN (1) THEN 'Percentage' WHEN (2) THEN 'Amount' ELSE '' END)");
            	    
            // The same mapping for wps_eeper.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpnsc_EmployeeContValueOrPercDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpnsc_EmployeeContValueOrPercDisplayText",
                    "(CASE [<<alias>>].[wps_eeper] WHEN (0) THEN 'Undefined' WHEN (1) THEN 'Percentage' WHEN (2) THEN 'Amount' ELSE '' END)");
            	    
            // wps_opert 1 to 3 map to three short labels.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpnsc_SchemeOperationDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpnsc_SchemeOperationDisplayText",
                    "(CASE [<<alias>>].[wps_opert] WHEN (1) THEN 'Unspec' WHEN (2) THEN 'Persnl' WHEN (3) THEN 'Occup' ELSE '' END)");
            	    
            // wps_prvdr 1 to 3. 1 reads 'Unspec'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpnsc_ProviderLinkDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpnsc_ProviderLinkDisplayText",
                    "(CASE [<<alias>>].[wps_prvdr] WHEN (1) THEN 'Unspec' WHEN (2) THEN 'Nest' WHEN (3) THEN 'Origo' ELSE '' END)");
                
            // wps_holdc 0 reads 'No' and 1 reads 'Yes'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wpnsc_HoldOntoContribsDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wpnsc_HoldOntoContribsDisplayText",
                    "(CASE [<<alias>>].[wps_holdc] WHEN (0) THEN 'No' WHEN (1) THEN 'Yes' ELSE '' END)");
            	    
            // wf_paymth has seven codes. 'Q' reads 'Cheque' and 'C' reads 'Cash'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wprof_PayMethodDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wprof_PayMethodDisplayText",
                    "(CASE [<<alias>>].[wf_paymth] WHEN 'A' THEN 'Autopay' WHEN 'B' THEN 'BACS' WHEN 'C' THEN 'Cash' WHEN 'G' THEN 'Giro' WHEN 'O' THEN 'BOBS' WHEN 'Q' THEN 'Cheque' WHEN 'E' THEN 'ECashbook' ELSE '' END)");
            
            // '%' and 'Z' are the "yes" codes for these two flags, not 'Y'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wtran_PercFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wtran_PercFlagDisplayText",
                    "(CASE [<<alias>>].[wr_perprm] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN '%' THEN 'Yes' ELSE '' END)");
            	    
            // With wr_pertmp 'Z' the label is 'Yes', with blank or 'N' it is 'No', and a 'Y' reads
            // ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wtran_TempZeroFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wtran_TempZeroFlagDisplayText",
                    "(CASE [<<alias>>].[wr_pertmp] WHEN '' THEN 'No' WHEN 'N' THEN 'No' WHEN 'Z' THEN 'Yes' ELSE '' END)");
            	    
            // A blank wr_payfrq reads 'Not Yet Paid This Period'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_wtran_PayFrequencyDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_wtran_PayFrequencyDisplayText",
                    "(CASE [<<alias>>].[wr_payfrq] WHEN '' THEN 'Not Yet Paid This Period' WHEN '2' THEN '2-Weekly' WHEN '4' THEN '4-Weekly' WHEN 'M' THEN 'Monthly' WHEN 'W' THEN 'Weekly' ELSE '' END)");
            	    
            // zc_module 'P' or 'S'. Any other value gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zcontacts_LedgerDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zcontacts_LedgerDisplayText",
                    "(CASE [<<alias>>].[zc_module] WHEN 'P' THEN 'Purchase' WHEN 'S' THEN 'Sales' ELSE '' END)");
            	    
            // zc_optcont 1 to 3, the same as the dmcont contact list.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zcontacts_ContactOptionDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zcontacts_ContactOptionDisplayText",
                    "(CASE [<<alias>>].[zc_optcont] WHEN (1) THEN 'Accounts Contact' WHEN (2) THEN 'Order Contact' WHEN (3) THEN 'Other Contact' ELSE '' END)");
            	    
            // Takes the first 8 characters of zn_account. The next two entries use the same
            // expression.
            if (command.CommandText.Contains("_Calculation_joinfield_znotes_PurchaseAccountsPl_b05f6fa13d13470484028a271a1aca85"))
                ExpandCalculatedField(command, "_Calculation_joinfield_znotes_PurchaseAccountsPl_b05f6fa13d13470484028a271a1aca85",
                    "SUBSTRING([<<alias>>].[zn_account], 1, 8)");
            	    
            // The same 1-to-8 prefix for another placeholder.
            if (command.CommandText.Contains("_Calculation_joinfield_znotes_SalesAccountsSl_8ef0b5be6ddd4589bd259282866bd9ff"))
                ExpandCalculatedField(command, "_Calculation_joinfield_znotes_SalesAccountsSl_8ef0b5be6ddd4589bd259282866bd9ff",
                    "SUBSTRING([<<alias>>].[zn_account], 1, 8)");
            	    
            // Characters 1 to 8 of zn_account, the first part of a two-part key.
            if (command.CommandText.Contains("_Calculation_joinfield_znotes_NominalAccounts_8d9e9b1dad70438e9003d3c14b3ea2e2"))
                ExpandCalculatedField(command, "_Calculation_joinfield_znotes_NominalAccounts_8d9e9b1dad70438e9003d3c14b3ea2e2",
                    "SUBSTRING([<<alias>>].[zn_account], 1, 8)");
            	    
            // Characters 9 to 20 of zn_account, the second key part paired with the entry above.
            if (command.CommandText.Contains("_Calculation_joinfield_znotes_NominalAccounts_3008fd5edcb14077becb7026a140518b"))
                ExpandCalculatedField(command, "_Calculation_joinfield_znotes_NominalAccounts_3008fd5edcb14077becb7026a140518b",
                    "SUBSTRING([<<alias>>].[zn_account], 9, 12)");
            	    
            // zh_appcode 'P', 'S' and 'W' map to three module names.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zpubhist_ModuleCodeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zpubhist_ModuleCodeDisplayText",
                    "(CASE [<<alias>>].[zh_appcode] WHEN 'P' THEN 'Purchase' WHEN 'S' THEN 'Sales' WHEN 'W' THEN 'Payroll' ELSE '' END)");
            	    
            // zh_function 1 to 4. 4 reads 'P60'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zpubhist_ModuleFunctionDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zpubhist_ModuleFunctionDisplayText",
                    "(CASE [<<alias>>].[zh_function] WHEN (1) THEN 'Correspondence' WHEN (2) THEN 'PAssword' WHEN (3) THEN 'Payslip' WHEN (4) THEN 'P60' ELSE '' END)");
            	    
            // zh_pubdest 1 to 3.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zpubhist_PublisherDestDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zpubhist_PublisherDestDisplayText",
                    "(CASE [<<alias>>].[zh_pubdest] WHEN (1) THEN 'Print' WHEN (2) THEN 'E-mail' WHEN (3) THEN 'Scheduled' ELSE '' END)");
            	    
            // zh_status has six letter codes. 'T' reads 'Generation pending'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zpubhist_PublisherStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zpubhist_PublisherStatusDisplayText",
                    "(CASE [<<alias>>].[zh_status] WHEN 'F' THEN 'E-mail failed' WHEN 'L' THEN 'Printed' WHEN 'P' THEN 'E-mail sent' WHEN 'R' THEN 'E-mail pending' WHEN 'S' THEN 'Scheduled' WHEN 'T' THEN 'Generation pending' ELSE '' END)");
            
            // The first 8 characters of zh_keyfield. A shorter value is returned whole.
            if (command.CommandText.Contains("_Calculation_joinfield_zpubhist_SalesAccountsSl_b30df842d1eb4d769fa5677e0690e9af"))
                ExpandCalculatedField(command, "_Calculation_joinfield_zpubhist_SalesAccountsSl_b30df842d1eb4d769fa5677e0690e9af",
                    "SUBSTRING([<<alias>>].[zh_keyfield], 1, 8)");
            
            // The same 1-to-8 prefix of zh_keyfield for another placeholder.
            if (command.CommandText.Contains("_Calculation_joinfield_zpubhist_PayrollEmployee_b33a634194ad462096373f8c898a9034"))
                ExpandCalculatedField(command, "_Calculation_joinfield_zpubhist_PayrollEmployee_b33a634194ad462096373f8c898a9034",
                    "SUBSTRING([<<alias>>].[zh_keyfield], 1, 8)");
            	    
            // tx_ctrytyp has four codes. 'H' reads 'Home country'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ztax_CountryTypeCodeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ztax_CountryTypeCodeDisplayText",
                    "(CASE [<<alias>>].[tx_ctrytyp] WHEN 'H' THEN 'Home country' WHEN 'N' THEN 'Non EC country' WHEN 'R' THEN 'EC country where user is Registered' WHEN 'U' THEN 'EC country where user is Unregistered' ELSE '' END)");
            	    
            // tx_trantyp has eight codes. 'J' reads 'VAT adjustment'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_ztax_TransactionTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_ztax_TransactionTypeDisplayText",
                    "(CASE [<<alias>>].[tx_trantyp] WHEN 'F' THEN 'Purchase from Foreign unregistered supplier' WHEN 'N' THEN 'Beyond VAT scope' WHEN 'P' THEN 'Purchase (from domestic or registered EC supplier)' WHEN 'R' THEN 'Reverse Charge Purchase' WHEN 'S' THEN 'Sale (to domestic or registered EC customer)' WHEN 'U' THEN 'Sale to foreign unregisterd EC customer' WHEN 'V' THEN 'Reverse Charge Sale' WHEN 'J' THEN 'VAT adjustment' ELSE '' END)");
            	    
            // va_source 'N', 'P' and 'S' map to three ledger names.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zvtran_SourceDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zvtran_SourceDisplayText",
                    "(CASE [<<alias>>].[va_source] WHEN 'N' THEN 'Nominal' WHEN 'P' THEN 'Purchase' WHEN 'S' THEN 'Sales' ELSE '' END)");
            	    
            // va_trtype has nine codes, including 'J' ('VAT adjustment').
            if (command.CommandText.Contains("_Calculation_enumdisplay_zvtran_TypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zvtran_TypeDisplayText",
                    "(CASE [<<alias>>].[va_trtype] WHEN 'I' THEN 'Invoice' WHEN 'C' THEN 'Cr.Note' WHEN 'A' THEN 'Adjust' WHEN 'R' THEN 'Receipt' WHEN 'D' THEN 'Discount' WHEN 'P' THEN 'Payment' WHEN 'F' THEN 'Refund' WHEN 'B' THEN 'Brought Forward' WHEN 'J' THEN 'VAT adjustment' ELSE '' END)");
            	    
            // va_adjsv 0 to 2.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zvtran_SettlementDiscountVatAdjustmentDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zvtran_SettlementDiscountVatAdjustmentDisplayText",
                    "(CASE [<<alias>>].[va_adjsv] WHEN (0) THEN 'No Adjustment' WHEN (1) THEN 'Settlement DiscountountVAT Adjustment' WHEN (2) THEN 'General VAT Adjustment' ELSE '' END)");
            	    
            // au_action 'C', 'D' and 'U' map to 'Create', 'Delete' and 'Update'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zwxaudit_ActionTypeDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zwxaudit_ActionTypeDisplayText",
                    "(CASE [<<alias>>].[au_action] WHEN 'C' THEN 'Create' WHEN 'D' THEN 'Delete' WHEN 'U' THEN 'Update' ELSE '' END)");
            	    
            // zh_chrqflg has five codes. 'A' reads 'Successful'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zwximc_ProcessStatusFlagDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zwximc_ProcessStatusFlagDisplayText",
                    "(CASE [<<alias>>].[zh_chrqflg] WHEN 'F' THEN 'Failed' WHEN 'R' THEN 'Rejected' WHEN 'U' THEN 'Updated' WHEN 'J' THEN 'User rejected' WHEN 'A' THEN 'Successful' ELSE '' END)");
            	    
            // A blank zh_chrnflg reads 'Undefined', so only NULL or an unlisted code gives ''.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zwximc_ProcessStatusFailedReasonDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zwximc_ProcessStatusFailedReasonDisplayText",
                    "(CASE [<<alias>>].[zh_chrnflg] WHEN 'A' THEN 'Successful' WHEN 'D' THEN 'Failed (Deceased)' WHEN 'J' THEN 'User Rejected' WHEN 'I' THEN 'Failed (In Use)' WHEN 'L' THEN 'Failed (Leaver)' WHEN 'N' THEN 'Not Processed' WHEN 'X' THEN 'Failed (Deleted)' WHEN '' THEN 'Undefined' ELSE '' END)");
            	    
            // zsh_status 0 reads as imported and 1 as rejected.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zwximsdh_ImportStatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zwximsdh_ImportStatusDisplayText",
                    "(CASE [<<alias>>].[zsh_status] WHEN (0) THEN 'Mobile Order imported' WHEN (1) THEN 'Mobile Order rejected (ie not imported)' ELSE '' END)");
            	    
            // ze_status 'A', 'F' and 'J' map to 'Accepted', 'Failed' and 'Rejected'.
            if (command.CommandText.Contains("_Calculation_enumdisplay_zwximtse_StatusDisplayText"))
                ExpandCalculatedField(command, "_Calculation_enumdisplay_zwximtse_StatusDisplayText",
                    "(CASE [<<alias>>].[ze_status] WHEN 'A' THEN 'Accepted' WHEN 'F' THEN 'Failed' WHEN 'J' THEN 'Rejected' ELSE '' END)");      
        }

        /// <summary>
        /// Substitutes the template into the command. Any extra table names given in
        /// additionalAliases fill "&lt;&lt;alias-of&lt;name&gt;&gt;&gt;" tokens with that table's
        /// alias, or with the bare name when GetTableAlias finds no alias. This is done before the
        /// per-reference "&lt;&lt;alias&gt;&gt;" fill, so both kinds of token can appear in one
        /// template.
        /// </summary>
        private void ExpandCalculatedField(DbCommand command, string fieldName, string replacementString, params string[] additionalAliases)
        {
            // With no extra names (as every call above passes), this loop is skipped and only
            // "<<alias>>" is substituted later.
            foreach (string additionalAlias in additionalAliases)
            {
                // The alias is looked up once in the whole command text, so a table joined twice
                // under different aliases only ever gets the first alias GetTableAlias returns.
                var partialAlias = GetTableAlias(command.CommandText, additionalAlias);
                // Replace swaps every copy of the token, so a table named several times in one
                // template needs only one lookup. A template without the token is left unchanged.
                replacementString = replacementString.Replace("<<alias-of<" + additionalAlias + ">>>", partialAlias);
            }

            // The text is rewritten through a local and assigned back once, so the command never
            // holds a half-rewritten statement.
            var cmdTxt = command.CommandText;

            // FixCommandText rebuilds the text from its segments in order. When no segment holds
            // "].[fieldName]", the result has exactly the same characters as the input.
            cmdTxt = FixCommandText(fieldName, replacementString, cmdTxt);

            // This assignment is what the later Contains tests in OnCommandExecuting read, so each
            // expansion sees the text left by the previous one.
            command.CommandText = cmdTxt;
        }

        /// <summary>
        /// Splits the SQL into segments at "FROM [" and at the start of each "SELECT". A reference
        /// in a select list (before its FROM) gets "AS fieldName", so the result column keeps the
        /// placeholder name EF Core reads back. References after a FROM (joins, WHERE, ORDER BY)
        /// get the bare parenthesised expression, because an alias is not allowed there. Segments
        /// are appended in their original order.
        /// </summary>
        private string FixCommandText(string fieldName, string replacementString, string cmdText)
        {
            // Also serves as the "first segment" marker: while it is empty, the text up to the
            // first FROM is treated as a select list.
            StringBuilder result = new StringBuilder("");

            // Each pass cuts at least one segment off the front of cmdText. The loop ends when the
            // final FROM-to-end segment has been taken.
            while (cmdText.Length > 0)
            {
                // Positions are recomputed on the remaining text every pass, so they are relative
                // to the current front, not the original command.
                var position1 = cmdText.IndexOf("FROM [");
                // Only "SELECT [" and the two forms below count as a new select list. A SELECT
                // written any other way stays inside the current segment.
                var position2 = cmdText.IndexOf("SELECT [");
                // This catches a select list that opens with a parenthesis. That happens when an
                // earlier expansion has already put "((CASE ..." right after SELECT.
                var position3 = cmdText.IndexOf("SELECT (");
                // The search is case-sensitive, so a lowercase "select top" is not seen as a new
                // select list.
                var position4 = cmdText.IndexOf("SELECT TOP");

                // When the remainder starts with "SELECT (" or "SELECT TOP", that subquery is
                // treated as starting at 0 just like "SELECT [", so its list up to the next FROM
                // gets the AS alias.
                if (position3 == 0 || position4 == 0)
                    position2 = 0;
                // A "SELECT TOP" further on also marks the next select list when it comes before
                // the next "SELECT [".
                else if (position4 > 0 && (position2 < 0 || position4 < position2))
                    position2 = position4;

                // Runs when the next FROM comes before the next SELECT (or for the very first
                // segment). That text is the select list ending at this FROM, so references in it
                // get "AS fieldName". This requires a "FROM [" to exist in the remaining text;
                // with none, position1 is -1 and Substring throws.
                if (position2 < position1 || result.Length==0)
                {
                    // Example: in "SELECT [s].[x] FROM [t] AS [s]", position1 is 15, so this cut
                    // is "SELECT [s].[x] " and it gets the AS alias.
                    string cmdPreTxt = cmdText.Substring(0, position1);
                    // The remainder now starts with "FROM [", so on the next pass position1 is 0.
                    cmdText = cmdText.Substring(position1);
                    // The expression is wrapped in one more pair of parentheses so that "AS
                    // fieldName" applies to the whole CASE and not to its last term.
                    result.Append(ExpandCalculatedField(cmdPreTxt, fieldName, "(" + replacementString + ") as " + fieldName));
                }

                // Runs only when no cut was made above in this pass, so the positions are still
                // current. It takes the stretch from a FROM up to the next SELECT: joins or
                // predicates of an outer query, where no column alias may appear.
                else if (position1 < position2)
                {
                    // The cut stops just before the next SELECT, so the subquery keeps its SELECT
                    // for the next pass, where position2 becomes 0.
                    string cmdPreTxt = cmdText.Substring(0, position2);
                    cmdText = cmdText.Substring(position2);
                    // No AS is added because this stretch is FROM, JOIN or WHERE text of the
                    // enclosing query.
                    result.Append(ExpandCalculatedField(cmdPreTxt, fieldName, "(" + replacementString + ")"));
                }

                // The last FROM with no SELECT after it: everything to the end is FROM/WHERE/ORDER
                // text and is rewritten without an alias. Emptying cmdText ends the loop.
                if (position1 >= 0 && position2 == -1)
                {
                    // Trace: after the first cut, position1 is 0 and position2 is -1. The first
                    // branch above then takes an empty prefix, and this branch takes the whole
                    // remainder.
                    string cmdPreTxt = cmdText;
                    cmdText = string.Empty;
                    result.Append(ExpandCalculatedField(cmdPreTxt, fieldName, "(" + replacementString + ")"));

                }
            }

            // Segments were appended in their original order, so text between references comes
            // back exactly as it was.
            return result.ToString();
        }

        /// <summary>
        /// Replaces every "[alias].[fieldName]" in one segment with the replacement, putting each
        /// reference's own alias in place of "&lt;&lt;alias&gt;&gt;". Example:
        /// "[s].[_Calculation_x]" with "(CASE [&lt;&lt;alias&gt;&gt;].[c] ...)" becomes "(CASE
        /// [s].[c] ...)".
        /// </summary>
        private string ExpandCalculatedField(string sqlCommand, string fieldName, string replacementString)
        {
            // Becomes false only when no "[" precedes a match, which stops the loop instead of
            // cutting out a bogus alias.
            var parenthesisOK = true;
            // The scan works from the end backwards. A replacement only changes text at or after
            // the match, so positions earlier in the string stay valid for the next search.
            var fieldPosn = sqlCommand.LastIndexOf("].[" + fieldName + "]");

            // Position 0 cannot hold a match because "]" must follow an opening bracket. The
            // single "&" evaluates both sides, which here are a comparison and a bool with no side
            // effects.
            while (fieldPosn > 0 & parenthesisOK)
            {
                // The nearest "[" before "].[field]" is the bracket that opens the alias, so the
                // text between them is the alias name. An alias that itself contains "[" would be
                // cut short.
                var tablePosn = sqlCommand.LastIndexOf("[", fieldPosn);

                // tablePosn is -1 only when no "[" appears anywhere before the match.
                if (tablePosn > -1)
                {
                    // Length is fieldPosn − tablePosn − 1. For "[ab].[f]", tablePosn is 0 and
                    // fieldPosn is 3, giving "ab".
                    var tableName = sqlCommand.Substring(tablePosn + 1, fieldPosn - tablePosn - 1);
                    // Replace rewrites every reference with this alias in the segment, not only
                    // the one found. Later searches therefore skip those and move on to other
                    // aliases.
                    sqlCommand = sqlCommand.Replace($"[{tableName}].[{fieldName}]" ,
                        replacementString.Replace("<<alias>>", tableName));
                }
                else
                {
                    // Clearing the flag makes the while test fail at its next check.
                    parenthesisOK = false;
                }

                // Searching backwards from the alias bracket finds the next reference to the left.
                // After a replacement the string may be longer, but everything before tablePosn is
                // unchanged.
                fieldPosn = sqlCommand.LastIndexOf("].[" + fieldName + "]", tablePosn);
            }

            // A segment with no reference to fieldName is returned unchanged.
            return sqlCommand;
        }

        /// <summary>
        /// Inserts each join text after the primary table's FROM or JOIN clause. Each one is placed
        /// after the previous, so they stay in the order given. A join already present in the
        /// command is not added twice. Nothing is done when the table has no alias in the command.
        /// </summary>
        private void ExpandRequiredJoin(DbCommand command, string primaryTable, params string[] requiredJoins)
        {
		// The alias comes from the first FROM or JOIN of primaryTable anywhere in the text, so a
		// subquery that uses the table earlier supplies the alias.
		var alias = GetTableAlias(command.CommandText, primaryTable);
		
            // GetTableAlias returns the table name itself when no alias is found, so this test
            // only skips a null or empty table name.
            if (!string.IsNullOrEmpty(alias))
            {
                // At least 1 and at most 5 ON conditions are tried when locating the primary
                // table's join clause. This throws when none of the forms match.
                var joinPosn = GetTableJoinTextFromSql(command.CommandText, primaryTable, alias, 1, 5);

                // With no joins given, nothing is inserted, but the clause lookup above has
                // already run and may have thrown.
                foreach (string joinStatement in requiredJoins)
                {
                    // Only the "<<alias>>" token is filled. Any other table's alias has to be
                    // written out in the join text.
                    var replacedString = joinStatement.Replace("<<alias>>", alias);
                    // "<<alias>>" is filled first, so the duplicate test compares the exact text
                    // that would be inserted.
                    if (!command.CommandText.Contains(replacedString))
                    {
                        // Replace affects every identical occurrence of joinPosn. The insert is
                        // surrounded by spaces so it cannot run into the neighbouring tokens.
                        command.CommandText = command.CommandText.Replace(joinPosn, joinPosn + " " + replacedString + " ");
                    }
                    // The anchor moves to this join (whether inserted or already present), so the
                    // next join goes right after it. A join found elsewhere in the command moves
                    // the anchor there.
                    joinPosn = replacedString;
                }
            }
        }

        /// <summary>
        /// Finds the exact clause that introduces primaryTable under primaryAlias. It tries, in
        /// order: "FROM [t] AS [a]"; a JOIN with one ON equality (only when minJoinFields is 1);
        /// then JOINs with maxJoinFields down to max(minJoinFields, 2) ANDed equalities, widest
        /// first. Only the first match in the command is used.
        /// </summary>
        private string GetTableJoinTextFromSql(string sqlCommand, string primaryTable, string primaryAlias, int minJoinFields, int maxJoinFields)
        {
            // It starts empty, so each later step can detect "no match yet" with IsNullOrEmpty.
            string searchString = string.Empty;

            // The empty regex only serves as the receiver for the ExactSearchExpressionFor
            // extension. Its own pattern plays no part.
            var regex = new Regex("");

            // The alias is inserted into a pattern below. The table name is inserted as it stands,
            // so characters that are special in regex syntax in a table name act as pattern
            // syntax.
            primaryAlias = regex.ExactSearchExpressionFor(primaryAlias);

            // The FROM form is tried first, so when a table appears both in FROM and in a JOIN,
            // the FROM clause is returned.
            regex = new Regex($"FROM \\[{primaryTable}\\] AS \\[{primaryAlias}\\]");

            // When nothing matches, Regex.Match returns a failed Match whose Value is an empty
            // string, so searchString stays empty rather than null.
            searchString = regex.Match(sqlCommand).Value;

            // Only the single-equality form "ON [x].[y] = [z].[w]" without parentheses is tried
            // here. The multi-field forms below use EF Core's parenthesised style.
            if (string.IsNullOrEmpty(searchString) && minJoinFields == 1)
            {
               // Bracketed names may contain letters, digits, '.', '_', '@', '$' and '-'. A name
               // with a space or another symbol will not match.
               regex = new Regex($"JOIN \\[{primaryTable}\\] AS \\[{primaryAlias}\\] ON \\[[A-Za-z0-9\\._@\\$\\-]+\\]\\.\\[[A-Za-z0-9\\._@\\$\\-]+\\] = \\[[A-Za-z0-9\\._@\\$\\-]+\\]\\.\\[[A-Za-z0-9\\._@\\$\\-]+\\]");
               // This needs exactly one space on each side of "=", as in "ON [s].[a] = [t].[b]".
               searchString = regex.Match(sqlCommand).Value;
            }

            // Widest first, so a 3-condition join is not reported as its own 2-condition prefix. A
            // shorter pattern would match the first part of the longer ON clause.
            if (string.IsNullOrEmpty(searchString) && maxJoinFields > 1)
            {
                // Counts down from the widest allowed ON clause.
                var fieldCount = maxJoinFields;
                // The prefix is the same for every width; only the ON conditions after it change.
                var prefixRegEx = $"JOIN \\[{primaryTable}\\] AS \\[{primaryAlias}\\] ON ";

                // Stops at the first match or below the lower bound. With min 1 and max 5 this
                // tries 5, 4, 3, 2.
                while (string.IsNullOrEmpty(searchString) && fieldCount >= Math.Max(minJoinFields, 2))
                {
                    // For fieldCount 2, the ON part is two parenthesised equalities joined by "
                    // AND ".
                    var thisPattern = prefixRegEx + GetMultiFieldJoinRegEx(fieldCount);
                    regex = new Regex(thisPattern);
                    searchString = regex.Match(sqlCommand).Value;
                    // It is decremented even after a match, which does no harm because the loop
                    // test checks searchString first.
                    fieldCount--;
                }
            }

            // No matching clause is an error rather than a silent skip. The message carries the
            // full SQL text.
            if (string.IsNullOrEmpty(searchString))
                throw new Exception($"Cannot find primary table {primaryTable} used in required join in SQL command {sqlCommand}");

            // The matched clause text is returned, not its position. ExpandRequiredJoin uses it as
            // the anchor string for Replace.
            return searchString;
        }

        /// <summary>
        /// Builds the ON-clause pattern for fieldCount equalities, each wrapped in parentheses.
        /// From the third one on, everything before it is wrapped in one more parenthesis pair.
        /// With E as one "([a].[b] = [c].[d])": count 1 is E; 2 is "E AND E"; 3 is "(E AND E) AND
        /// E"; 4 is "((E AND E) AND E) AND E".
        /// </summary>
        private string GetMultiFieldJoinRegEx(int fieldCount)
        {
            // Because it starts empty, a fieldCount of 0 or less returns an empty pattern.
            var result = string.Empty;
            // One parenthesised equality, using the same name character class as the single-field
            // pattern.
            var joinRegEx = "\\(\\[[A-Za-z0-9\\._@\\$\\-]+\\]\\.\\[[A-Za-z0-9\\._@\\$\\-]+\\] = \\[[A-Za-z0-9\\._@\\$\\-]+\\]\\.\\[[A-Za-z0-9\\._@\\$\\-]+\\]\\)";
            // Empty for the first term, so the pattern never begins with AND.
            var separator = string.Empty;

            // For fieldCount 3: i=1 gives E, i=2 gives "E AND E", and i=3 wraps that and appends "
            // AND E".
            for (int i = 1; i <= fieldCount; i++)
            {
                // The wrap is applied before appending when i > 2. Wrapping at i == 2 would add an
                // outer pair that is not in the generated SQL.
                if (i > 2) result = @"\(" + result + @"\)";
                // The separator is added before every term except the first.
                result = result + separator + joinRegEx;
                // Set after the first term, so every later term is preceded by " AND ".
                separator = " AND ";
            }

            // The result is a regex fragment with escaped brackets and parentheses, meant to
            // follow the JOIN prefix.
            return result;
        }

        /// <summary>
        /// Returns the alias after "FROM [tableName] AS [" or "JOIN [tableName] AS [", looking at
        /// the first occurrence of each. When both exist, the JOIN one wins because it is checked
        /// last. With neither, the table name itself is returned, so callers get the name and not
        /// an empty string.
        /// </summary>
        private string GetTableAlias(string sqlCommand, string tableName)
        {
            // Starting with the table name makes the name the result whenever neither search finds
            // an alias.
            string alias = tableName;

            // FROM is checked before JOIN. A JOIN match found later overwrites the alias from
            // FROM.
            string[] joinTexts = { "FROM", "JOIN" };

            foreach (string joinText in joinTexts)
            {
                // Only the exact " AS [" form with single spaces is found. A table written without
                // AS keeps the fallback name.
                var searchText = joinText + " [" + tableName + "] AS [";
                // IndexOf gives -1 when the text is absent, which makes posn equal to
                // searchText.Length − 1.
                var posn = sqlCommand.IndexOf(searchText) + searchText.Length;

                // This is true only when the text was found past index 0. A command that begins
                // with the search text is treated as not found.
                if (posn > searchText.Length)
                {
                    // The first "]" after the opening bracket ends the alias.
                    var endPosn = sqlCommand.IndexOf("]", posn);
                    // Without a closing bracket, the alias from an earlier check, or the table
                    // name, is kept.
                    if (endPosn > -1)
                    {
                        // Example: in "JOIN [sname] AS [s0] ON ...", posn points at "s" and
                        // endPosn at the following "]", giving "s0".
                        alias = sqlCommand.Substring(posn, endPosn - posn);
                    }
                }
            }

            // The result is never empty unless tableName itself was empty.
            return alias;
        }
    }
}
