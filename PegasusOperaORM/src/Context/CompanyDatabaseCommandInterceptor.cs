using System;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    /// <summary>
    /// Needed to fix up the virtual joins in Entity Framework
    /// </summary>
    internal class CompanyDatabaseCommandInterceptor : IDbCommandInterceptor
    {
        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
        }

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            LeaveEndedTransaction(command);
        }

        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
        }

        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            LeaveEndedTransaction(command);
            HandleTableJoins(command);
        }

        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
        }

        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            LeaveEndedTransaction(command);
            HandleTableJoins(command);
        }

        /// <summary>
        /// Outside a transaction scope, a connection still bound to the transaction of a scope that has ended is let go of
        /// it, as .NET does by itself once that transaction is disposed: Mono never reports it disposed, so the connection
        /// refused every later command ("The transaction associated with the current connection has completed but has not
        /// been disposed"). Commands of every context come here (the interceptor is registered for the whole process).
        /// </summary>
        private static void LeaveEndedTransaction(DbCommand command)
        {
            if (global::System.Transactions.Transaction.Current == null && command.Transaction == null)
                command.Connection.EnlistTransaction(null);
        }

        private void HandleTableJoins(DbCommand command)
        {
            // Join on [nc_cntr] = [nacnt to ncntr]
            if (command.CommandText.Contains("[_fk_company_nacnt_ncntr_costcentre_nc_cntr]"))
                this.SetTrueJoin(command, new string[] { "nc_cntr" }, new string[] { "_fk_company_nacnt_ncntr_costcentre_nc_cntr" }, "[TableA].[nc_cntr] = [TableB].[na_cntr]", "[ncntr]");

            // Join on [id] = [aentry to cashbookentry]
            if (command.CommandText.Contains("[_fk_company_atran_aentry_cashbookentry_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_atran_aentry_cashbookentry_id" }, "[TableA].[ae_acnt] = [TableB].[at_acnt] AND [TableA].[ae_cntr] = [TableB].[at_cntr] AND [TableA].[ae_cbtype] = [TableB].[at_cbtype] AND [TableA].[ae_entry] = [TableB].[at_entry]", "[aentry]");

            // Join on [nt_type] = [nsubt to ntype]
            if (command.CommandText.Contains("[_fk_company_nsubt_ntype_nominaltype_nt_type]"))
                this.SetTrueJoin(command, new string[] { "nt_type" }, new string[] { "_fk_company_nsubt_ntype_nominaltype_nt_type" }, "[TableA].[nt_type] = [TableB].[ns_type]", "[ntype]");

            // Join on [id] = [pname to plook]
            if (command.CommandText.Contains("[_fk_company_pname_plook_purchaselookup_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_pname_plook_purchaselookup_id" }, "[TableA].[lk_code] = [TableB].[pn_suptype] AND [TableA].[lk_type] = 'S'", "[plook]");

            // Join on [id] = [slcmacts to zcontacts]
            if (command.CommandText.Contains("[_fk_company_slcmacts_zcontacts_systemcontact_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_slcmacts_zcontacts_systemcontact_id" }, "[TableA].[id] = [TableB].[sm_contcid] AND [TableA].[zc_module] = 'S'", "[zcontacts]");

            // Join on [id] = [sname to slook]
            if (command.CommandText.Contains("[_fk_company_sname_slook_creditmanagementgroup_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_sname_slook_creditmanagementgroup_id" }, "[TableA].[lk_type] = 'C' AND [TableA].[lk_code] = [TableB].[sn_cmgroup]", "[slook]");

            // Join on [pn_account] = [znotes to pname]
            if (command.CommandText.Contains("[_fk_company_znotes_pname_purchaseaccountspl_pn_account]"))
                this.SetTrueJoin(command, new string[] { "pn_account" }, new string[] { "_fk_company_znotes_pname_purchaseaccountspl_pn_account" }, "[TableA].[pn_account] = SUBSTRING([TableB].[zn_account], 1, 8) AND 'P' = [TableB].[zn_module]", "[pname]");

            // Join on [na_acnt] = [ndetl to nacnt], [na_cntr] = [ndetl to nacnt]
            if (command.CommandText.Contains("[_fk_company_ndetl_nacnt_nominalaccount_na_acnt]"))
                this.SetTrueJoin(command, new string[] { "na_acnt", "na_cntr" }, new string[] { "_fk_company_ndetl_nacnt_nominalaccount_na_acnt", "_fk_company_ndetl_nacnt_nominalaccount_na_cntr" }, "[TableA].[na_acnt] = SUBSTRING([TableB].[nd_account], 1, 8) AND [TableA].[na_cntr] = SUBSTRING([TableB].[nd_account], 10, 4)", "[nacnt]");

            // Join on [na_acnt] = [nbudg to nacnt], [na_cntr] = [nbudg to nacnt]
            if (command.CommandText.Contains("[_fk_company_nbudg_nacnt_nominalaccount_na_acnt]"))
                this.SetTrueJoin(command, new string[] { "na_acnt", "na_cntr" }, new string[] { "_fk_company_nbudg_nacnt_nominalaccount_na_acnt", "_fk_company_nbudg_nacnt_nominalaccount_na_cntr" }, "[TableA].[na_acnt] = SUBSTRING([TableB].[nb_account], 1, 8) AND [TableA].[na_cntr] = SUBSTRING([TableB].[nb_account], 9, 4)", "[nacnt]");

            // Join on [nb_account] = [nacnt to nbudg]
            if (command.CommandText.Contains("[_fk_company_nacnt_nbudg_nominalbudget_nb_account]"))
                this.SetTrueJoin(command, new string[] { "nb_account" }, new string[] { "_fk_company_nacnt_nbudg_nominalbudget_nb_account" }, "SUBSTRING([TableA].[nb_account], 1, 8) = [TableB].[na_acnt] AND SUBSTRING([TableA].[nb_account], 9, 4) = [TableB].[na_cntr]", "[nbudg]");

            // Join on [pn_account] = [pprfls to pname]
            if (command.CommandText.Contains("[_fk_company_pprfls_pname_profilesupplieraccount_pn_account]"))
                this.SetTrueJoin(command, new string[] { "pn_account" }, new string[] { "_fk_company_pprfls_pname_profilesupplieraccount_pn_account" }, "[TableA].[pn_account] = [TableB].[pc_account] AND '' = [TableB].[pc_code]", "[pname]");

            // Join on [id] = [pname to pprfls], [id] = [pname to pprfls]
            if (command.CommandText.Contains("[_fk_company_pname_pprfls_supplierprofilebyaccountcode_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_pname_pprfls_supplierprofilebyaccountcode_id" }, "[TableA].[pc_account] = [TableB].[pn_account] AND [TableA].[pc_code] = ''", "[pprfls]");
            if (command.CommandText.Contains("[_fk_company_pname_pprfls_supplierprofilebyprofilecode_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_pname_pprfls_supplierprofilebyprofilecode_id" }, "[TableA].[pc_account] = '' AND [TableA].[pc_code] = [TableB].[pn_sprfl]", "[pprfls]");

            // Join on [sn_account] = [zpubhist to sname]
            if (command.CommandText.Contains("[_fk_company_zpubhist_sname_salesaccountssl_sn_account]"))
                this.SetTrueJoin(command, new string[] { "sn_account" }, new string[] { "_fk_company_zpubhist_sname_salesaccountssl_sn_account" }, "'S' = [TableB].[zh_appcode] AND (1) = [TableB].[zh_function] AND [TableA].[sn_account] = SUBSTRING([TableB].[zh_keyfield], 1, 8)", "[sname]");

            // Join on [id] = [sname to slook], [id] = [sname to slook]
            if (command.CommandText.Contains("[_fk_company_sname_slook_customerregion_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_sname_slook_customerregion_id" }, "[TableA].[lk_type] = 'G' AND [TableA].[lk_code] = [TableB].[sn_region]", "[slook]");
            if (command.CommandText.Contains("[_fk_company_sname_slook_customerterritory_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_sname_slook_customerterritory_id" }, "[TableA].[lk_type] = 'T' AND [TableA].[lk_code] = [TableB].[sn_terrtry]", "[slook]");

            // Join on [sn_account] = [znotes to sname]
            if (command.CommandText.Contains("[_fk_company_znotes_sname_salesaccountssl_sn_account]"))
                this.SetTrueJoin(command, new string[] { "sn_account" }, new string[] { "_fk_company_znotes_sname_salesaccountssl_sn_account" }, "[TableA].[sn_account] = SUBSTRING([TableB].[zn_account], 1, 8) AND 'S' = [TableB].[zn_module]", "[sname]");

            // Join on [pn_account] = [pterms to pname]
            if (command.CommandText.Contains("[_fk_company_pterms_pname_termssupplieraccount_pn_account]"))
                this.SetTrueJoin(command, new string[] { "pn_account" }, new string[] { "_fk_company_pterms_pname_termssupplieraccount_pn_account" }, "[TableA].[pn_account] = [TableB].[pr_account] AND '' = [TableB].[pr_code]", "[pname]");

            // Join on [id] = [pname to pterms], [id] = [pname to pterms]
            if (command.CommandText.Contains("[_fk_company_pname_pterms_suppliertermsbyaccountcode_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_pname_pterms_suppliertermsbyaccountcode_id" }, "[TableA].[pr_account] = [TableB].[pn_account] AND [TableA].[pr_code] = ''", "[pterms]");
            if (command.CommandText.Contains("[_fk_company_pname_pterms_suppliertermsbytermcode_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_pname_pterms_suppliertermsbytermcode_id" }, "[TableA].[pr_account] = '' AND [TableA].[pr_code] = [TableB].[pn_tprfl]", "[pterms]");

            // Join on [sn_account] = [sprfls to sname]
            if (command.CommandText.Contains("[_fk_company_sprfls_sname_profilecustomeraccount_sn_account]"))
                this.SetTrueJoin(command, new string[] { "sn_account" }, new string[] { "_fk_company_sprfls_sname_profilecustomeraccount_sn_account" }, "[TableA].[sn_account] = [TableB].[sc_account] AND '' = [TableB].[sc_code]", "[sname]");

            // Join on [id] = [sname to sprfls], [id] = [sname to sprfls]
            if (command.CommandText.Contains("[_fk_company_sname_sprfls_customerprofilebyaccountcode_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_sname_sprfls_customerprofilebyaccountcode_id" }, "[TableA].[sc_account] = [TableB].[sn_account] AND [TableA].[sc_code] = ''", "[sprfls]");
            if (command.CommandText.Contains("[_fk_company_sname_sprfls_customerprofilebyprofilecode_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_sname_sprfls_customerprofilebyprofilecode_id" }, "[TableA].[sc_account] = '' AND [TableA].[sc_code] = [TableB].[sn_cprfl]", "[sprfls]");

            // Join on [sn_account] = [sterms to sname]
            if (command.CommandText.Contains("[_fk_company_sterms_sname_termscustomeraccount_sn_account]"))
                this.SetTrueJoin(command, new string[] { "sn_account" }, new string[] { "_fk_company_sterms_sname_termscustomeraccount_sn_account" }, "[TableA].[sn_account] = [TableB].[sr_account] AND '' = [TableB].[sr_code]", "[sname]");

            // Join on [id] = [sname to sterms], [id] = [sname to sterms]
            if (command.CommandText.Contains("[_fk_company_sname_sterms_customertermsbyaccountcode_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_sname_sterms_customertermsbyaccountcode_id" }, "[TableA].[sr_account] = [TableB].[sn_account] AND [TableA].[sr_code] = ''", "[sterms]");
            if (command.CommandText.Contains("[_fk_company_sname_sterms_customertermsbytermscode_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_sname_sterms_customertermsbytermscode_id" }, "[TableA].[sr_account] = '' AND [TableA].[sr_code] = [TableB].[sn_tprfl]", "[sterms]");

            // Join on [pn_account] = [zcontacts to pname]
            if (command.CommandText.Contains("[_fk_company_zcontacts_pname_purchaseaccountspl_pn_account]"))
                this.SetTrueJoin(command, new string[] { "pn_account" }, new string[] { "_fk_company_zcontacts_pname_purchaseaccountspl_pn_account" }, "[TableA].[pn_account] = [TableB].[zc_account] AND 'P' = [TableB].[zc_module]", "[pname]");

            // Join on [sn_account] = [zcontacts to sname]
            if (command.CommandText.Contains("[_fk_company_zcontacts_sname_salesaccountssl_sn_account]"))
                this.SetTrueJoin(command, new string[] { "sn_account" }, new string[] { "_fk_company_zcontacts_sname_salesaccountssl_sn_account" }, "[TableA].[sn_account] = [TableB].[zc_account] AND 'S' = [TableB].[zc_module]", "[sname]");

            // Join on [pn_account] = [zvtran to pname]
            if (command.CommandText.Contains("[_fk_company_zvtran_pname_purchaseaccounts_pn_account]"))
                this.SetTrueJoin(command, new string[] { "pn_account" }, new string[] { "_fk_company_zvtran_pname_purchaseaccounts_pn_account" }, "[TableA].[pn_account] = [TableB].[va_account] AND 'P' = [TableB].[va_source]", "[pname]");

            // Join on [sn_account] = [zvtran to sname]
            if (command.CommandText.Contains("[_fk_company_zvtran_sname_salesaccounts_sn_account]"))
                this.SetTrueJoin(command, new string[] { "sn_account" }, new string[] { "_fk_company_zvtran_sname_salesaccounts_sn_account" }, "[TableA].[sn_account] = [TableB].[va_account] AND 'S' = [TableB].[va_source]", "[sname]");

            // Join on [id] = [sname to slook]
            if (command.CommandText.Contains("[_fk_company_sname_slook_customertype_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_sname_slook_customertype_id" }, "[TableA].[lk_type] = 'Y' AND [TableA].[lk_code] = [TableB].[sn_custype]", "[slook]");

            // Join on [na_acnt] = [znotes to nacnt], [na_cntr] = [znotes to nacnt]
            if (command.CommandText.Contains("[_fk_company_znotes_nacnt_nominalaccounts_na_acnt]"))
                this.SetTrueJoin(command, new string[] { "na_acnt", "na_cntr" }, new string[] { "_fk_company_znotes_nacnt_nominalaccounts_na_acnt", "_fk_company_znotes_nacnt_nominalaccounts_na_cntr" }, "[TableA].[na_acnt] = SUBSTRING([TableB].[zn_account], 1, 8) AND [TableA].[na_cntr] = SUBSTRING([TableB].[zn_account], 9, 4) AND 'N' = [TableB].[zn_module]", "[nacnt]");

            // Join on [ch_ref] = [cgline to cghead]
            if (command.CommandText.Contains("[_fk_company_cgline_cghead_grn_ch_ref]"))
                this.SetTrueJoin(command, new string[] { "ch_ref" }, new string[] { "_fk_company_cgline_cghead_grn_ch_ref" }, "[TableA].[ch_ref] = [TableB].[ci_chref]", "[cghead]");

            // Join on [cs_ref] = [chval to cstwh], [cs_whar] = [chval to cstwh]
            if (command.CommandText.Contains("[_fk_company_chval_cstwh_stockperwarehouse_cs_ref]"))
                this.SetTrueJoin(command, new string[] { "cs_ref", "cs_whar" }, new string[] { "_fk_company_chval_cstwh_stockperwarehouse_cs_ref", "_fk_company_chval_cstwh_stockperwarehouse_cs_whar" }, "[TableA].[cs_whar] = [TableB].[cj_loc] AND [TableA].[cs_ref] = [TableB].[cj_ref]", "[cstwh]");

            // Join on [xc_curr] = [clist to zxchg]
            if (command.CommandText.Contains("[_fk_company_clist_zxchg_currency_xc_curr]"))
                this.SetTrueJoin(command, new string[] { "xc_curr" }, new string[] { "_fk_company_clist_zxchg_currency_xc_curr" }, "[TableA].[xc_curr] = [TableB].[cl_curr]", "[zxchg]");

            // Join on [cn_ref] = [cstwh to cname]
            if (command.CommandText.Contains("[_fk_company_cstwh_cname_stockitem_cn_ref]"))
                this.SetTrueJoin(command, new string[] { "cn_ref" }, new string[] { "_fk_company_cstwh_cname_stockitem_cn_ref" }, "[TableA].[cn_ref] = [TableB].[cs_ref]", "[cname]");

            // Join on [ctk_code] = [cparm to ctakepr]
            if (command.CommandText.Contains("[_fk_company_cparm_ctakepr_stocktakeprofile_ctk_code]"))
                this.SetTrueJoin(command, new string[] { "ctk_code" }, new string[] { "_fk_company_cparm_ctakepr_stocktakeprofile_ctk_code" }, "[TableA].[ctk_code] = [TableB].[cp_takepr]", "[ctakepr]");

            // Join on [id] = [ctakepr to cparm]
            if (command.CommandText.Contains("[_fk_company_ctakepr_cparm_stockparameter_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_ctakepr_cparm_stockparameter_id" }, "[TableA].[cp_takepr] = [TableB].[ctk_code]", "[cparm]");

            // Join on [rh_ref] = [crline to crhead]
            if (command.CommandText.Contains("[_fk_company_crline_crhead_rtv_rh_ref]"))
                this.SetTrueJoin(command, new string[] { "rh_ref" }, new string[] { "_fk_company_crline_crhead_rtv_rh_ref" }, "[TableA].[rh_ref] = [TableB].[ri_rhref]", "[crhead]");

            // Join on [cn_ref] = [cserno to cname]
            if (command.CommandText.Contains("[_fk_company_cserno_cname_stockitem_cn_ref]"))
                this.SetTrueJoin(command, new string[] { "cn_ref" }, new string[] { "_fk_company_cserno_cname_stockitem_cn_ref" }, "[TableA].[cn_ref] = [TableB].[ce_cnref]", "[cname]");

            // Join on [ja_ccode] = [jccost to jccode]
            if (command.CommandText.Contains("[_fk_company_jccost_jccode_costingcostcode_ja_ccode]"))
                this.SetTrueJoin(command, new string[] { "ja_ccode" }, new string[] { "_fk_company_jccost_jccode_costingcostcode_ja_ccode" }, "[TableA].[ja_ccode] = [TableB].[jo_ccode]", "[jccode]");

            // Join on [id] = [phead to plook]
            if (command.CommandText.Contains("[_fk_company_phead_plook_purchaselookup_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_phead_plook_purchaselookup_id" }, "[TableA].[lk_type] = 'S' AND [TableA].[lk_code] = [TableB].[ph_suptype]", "[plook]");

            // Join on [cn_ref] = [cbatch to cname]
            if (command.CommandText.Contains("[_fk_company_cbatch_cname_stockitem_cn_ref]"))
                this.SetTrueJoin(command, new string[] { "cn_ref" }, new string[] { "_fk_company_cbatch_cname_stockitem_cn_ref" }, "[TableA].[cn_ref] = [TableB].[cb_cnref]", "[cname]");

            // Join on [id] = [cmatch to doline]
            if (command.CommandText.Contains("[_fk_company_cmatch_doline_poporderline_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_cmatch_doline_poporderline_id" }, "[TableA].[do_dcref] = [TableB].[cm_dcref] AND [TableA].[do_dcline] = [TableB].[cm_dcline]", "[doline]");

            // Join on [id] = [cnxtra to clndct]
            if (command.CommandText.Contains("[_fk_company_cnxtra_clndct_stocklandedcosttype_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_cnxtra_clndct_stocklandedcosttype_id" }, "[TableA].[clc_code] = SUBSTRING([TableB].[cnx_code01], 1, 4) AND (1) = [TableB].[cnx_type]", "[clndct]");

            // Join on [cw_code] = [cstwh to cware]
            if (command.CommandText.Contains("[_fk_company_cstwh_cware_stockwarehouse_cw_code]"))
                this.SetTrueJoin(command, new string[] { "cw_code" }, new string[] { "_fk_company_cstwh_cware_stockwarehouse_cw_code" }, "[TableA].[cw_code] = [TableB].[cs_whar]", "[cware]");

            // Join on [cb_cnref] = [ctitem to cbatch], [cb_cubref] = [ctitem to cbatch]
            if (command.CommandText.Contains("[_fk_company_ctitem_cbatch_stockbatchnumber_cb_cnref]"))
                this.SetTrueJoin(command, new string[] { "cb_cnref", "cb_cubref" }, new string[] { "_fk_company_ctitem_cbatch_stockbatchnumber_cb_cnref", "_fk_company_ctitem_cbatch_stockbatchnumber_cb_cubref" }, "[TableA].[cb_cnref] = [TableB].[cu_cnref] AND [TableA].[cb_cubref] = [TableB].[cu_bref] AND '' = [TableB].[cu_sref]", "[cbatch]");

            // Join on [id] = [cbatch to ctitem], [id] = [cbatch to ctitem]
            if (command.CommandText.Contains("[_fk_company_cbatch_ctitem_stocktraceableitem_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_cbatch_ctitem_stocktraceableitem_id" }, "[TableA].[cu_cnref] = [TableB].[cb_cnref] AND [TableA].[cu_bref] = [TableB].[cb_cubref] AND [TableA].[cu_sref] = ''", "[ctitem]");

            // Join on [ce_cnref] = [ctitem to cserno], [ce_cusref] = [ctitem to cserno]
            if (command.CommandText.Contains("[_fk_company_ctitem_cserno_stockserialnumber_ce_cnref]"))
                this.SetTrueJoin(command, new string[] { "ce_cnref", "ce_cusref" }, new string[] { "_fk_company_ctitem_cserno_stockserialnumber_ce_cnref", "_fk_company_ctitem_cserno_stockserialnumber_ce_cusref" }, "[TableA].[ce_cnref] = [TableB].[cu_cnref] AND [TableA].[ce_cusref] = [TableB].[cu_sref] AND '' = [TableB].[cu_bref]", "[cserno]");

            // Join on [id] = [cserno to ctitem], [id] = [cserno to ctitem]
            if (command.CommandText.Contains("[_fk_company_cserno_ctitem_stocktraceableitem_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_cserno_ctitem_stocktraceableitem_id" }, "[TableA].[cu_cnref] = [TableB].[ce_cnref] AND [TableA].[cu_sref] = [TableB].[ce_cusref] AND [TableA].[cu_bref] = ''", "[ctitem]");

            // Join on [cb_cnref] = [ctrack to cbatch], [cb_cubref] = [ctrack to cbatch]
            if (command.CommandText.Contains("[_fk_company_ctrack_cbatch_stockbatchnumber_cb_cnref]"))
                this.SetTrueJoin(command, new string[] { "cb_cnref", "cb_cubref" }, new string[] { "_fk_company_ctrack_cbatch_stockbatchnumber_cb_cnref", "_fk_company_ctrack_cbatch_stockbatchnumber_cb_cubref" }, "[TableA].[cb_cnref] = [TableB].[ck_cnref] AND [TableA].[cb_cubref] = [TableB].[ck_cubref] AND '' = [TableB].[ck_cusref]", "[cbatch]");

            // Join on [ce_cnref] = [ctrack to cserno], [ce_cusref] = [ctrack to cserno]
            if (command.CommandText.Contains("[_fk_company_ctrack_cserno_stockserialnumber_ce_cnref]"))
                this.SetTrueJoin(command, new string[] { "ce_cnref", "ce_cusref" }, new string[] { "_fk_company_ctrack_cserno_stockserialnumber_ce_cnref", "_fk_company_ctrack_cserno_stockserialnumber_ce_cusref" }, "[TableA].[ce_cnref] = [TableB].[ck_cnref] AND [TableA].[ce_cusref] = [TableB].[ck_cusref] AND '' = [TableB].[ck_cubref]", "[cserno]");

            // Join on [cs_ref] = [ctrack to cstwh], [cs_whar] = [ctrack to cstwh]
            if (command.CommandText.Contains("[_fk_company_ctrack_cstwh_stockperwarehouse_cs_ref]"))
                this.SetTrueJoin(command, new string[] { "cs_ref", "cs_whar" }, new string[] { "_fk_company_ctrack_cstwh_stockperwarehouse_cs_ref", "_fk_company_ctrack_cstwh_stockperwarehouse_cs_whar" }, "[TableA].[cs_ref] = [TableB].[ck_cnref] AND [TableA].[cs_whar] = SUBSTRING([TableB].[ck_cwref], 1, 4)", "[cstwh]");

            // Join on [ci_chref] = [ctran to cgline], [ci_line] = [ctran to cgline]
            if (command.CommandText.Contains("[_fk_company_ctran_cgline_stockgrnline_ci_chref]"))
                this.SetTrueJoin(command, new string[] { "ci_chref", "ci_line" }, new string[] { "_fk_company_ctran_cgline_stockgrnline_ci_chref", "_fk_company_ctran_cgline_stockgrnline_ci_line" }, "[TableA].[ci_chref] = [TableB].[ct_grnref] AND [TableA].[ci_line] = [TableB].[ct_lineno]", "[cgline]");

            // Join on [id] = [cgline to ctran]
            if (command.CommandText.Contains("[_fk_company_cgline_ctran_stocktransaction_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_cgline_ctran_stocktransaction_id" }, "[TableA].[ct_grnref] = [TableB].[ci_chref] AND [TableA].[ct_lineno] = [TableB].[ci_line]", "[ctran]");

            // Join on [id] = [ctxtra to clndct]
            if (command.CommandText.Contains("[_fk_company_ctxtra_clndct_stocklandedcosttype_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_ctxtra_clndct_stocklandedcosttype_id" }, "[TableA].[clc_code] = SUBSTRING([TableB].[ctx_code01], 1, 4) AND (1) = [TableB].[ctx_type]", "[clndct]");

            // Join on [id] = [ctxtra to ctran], [id] = [ctxtra to ctran]
            if (command.CommandText.Contains("[_fk_company_ctxtra_ctran_stocktransaction_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_ctxtra_ctran_stocktransaction_id" }, "[TableA].[id] = [TableB].[ctx_ctrnid] AND (1) = [TableB].[ctx_type]", "[ctran]");

            // Join on [id] = [pline to doline]
            if (command.CommandText.Contains("[_fk_company_pline_doline_poporderline_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_pline_doline_poporderline_id" }, "[TableA].[do_account] = [TableB].[pl_account] AND [TableA].[do_dcref] = [TableB].[pl_dcref] AND [TableA].[do_dcline] = [TableB].[pl_line]", "[doline]");

            // Join on [id] = [doline to pline]
            if (command.CommandText.Contains("[_fk_company_doline_pline_purchasepirlinesdetail_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_doline_pline_purchasepirlinesdetail_id" }, "[TableA].[pl_account] = [TableB].[do_account] AND [TableA].[pl_dcref] = [TableB].[do_dcref] AND [TableA].[pl_line] = [TableB].[do_dcline]", "[pline]");

            // Join on [sn_account] = [ihead to sname], [ih_prospec] = [ihead to sname]
            if (command.CommandText.Contains("[_fk_company_ihead_sname_salesaccount_sn_account]"))
                this.SetTrueJoin(command, new string[] { "sn_account" }, new string[] { "_fk_company_ihead_sname_salesaccount_sn_account" }, "[TableA].[sn_account] = [TableB].[ih_account] AND (0) = [TableB].[ih_prospec]", "[sname]");

            // Join on [id] = [jbline to jcline]
            if (command.CommandText.Contains("[_fk_company_jbline_jcline_costingjobdetail_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_jbline_jcline_costingjobdetail_id" }, "[TableA].[jd_cstdoc] = [TableB].[jb_cstdoc] AND [TableA].[jd_phase] = [TableB].[jb_phase] AND [TableA].[jd_line] = [TableB].[jb_line]", "[jcline]");

            // Join on [ph_trref] = [pline to phead]
            if (command.CommandText.Contains("[_fk_company_pline_phead_purchasepirheader_ph_trref]"))
                this.SetTrueJoin(command, new string[] { "ph_trref" }, new string[] { "_fk_company_pline_phead_purchasepirheader_ph_trref" }, "[TableA].[ph_account] = [TableB].[pl_account] AND [TableA].[ph_trref] = [TableB].[pl_trref]", "[phead]");

            // Join on [wn_ref] = [zpubhist to wname]
            if (command.CommandText.Contains("[_fk_company_zpubhist_wname_payrollemployee_wn_ref]"))
                this.SetTrueJoin(command, new string[] { "wn_ref" }, new string[] { "_fk_company_zpubhist_wname_payrollemployee_wn_ref" }, "[TableA].[wn_ref] = SUBSTRING([TableB].[zh_keyfield], 1, 8) AND 'W' = [TableB].[zh_appcode] AND (3) = [TableB].[zh_function]", "[wname]");

            // Join on [id] = [whist to zpubhist], [zh_appcode] = [whist to zpubhist], [zh_function] = [whist to zpubhist]
            if (command.CommandText.Contains("[_fk_company_whist_zpubhist_salescorresphistory_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_whist_zpubhist_salescorresphistory_id" }, "[TableA].[id] = [TableB].[wh_ep_pubid] AND [TableA].[zh_appcode] = 'W' AND [TableA].[zh_function] = (3)", "[zpubhist]");

            // Join on [wh_ep_pubid] = [zpubhist to whist], [zh_appcode] = [zpubhist to whist], [zh_function] = [zpubhist to whist]
            if (command.CommandText.Contains("[_fk_company_zpubhist_whist_payrollhistory_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_zpubhist_whist_payrollhistory_id" }, "[TableA].[wh_ep_pubid] = [TableB].[id] AND 'W' = [TableB].[zh_appcode] AND (3) = [TableB].[zh_function]", "[whist]");

            // Join on [id] = [webp60 to zpubhist], [zh_appcode] = [webp60 to zpubhist], [zh_function] = [webp60 to zpubhist]
            if (command.CommandText.Contains("[_fk_company_webp60_zpubhist_salescorresphistory_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_webp60_zpubhist_salescorresphistory_id" }, "[TableA].[id] = [TableB].[w6_ep_pubid] AND [TableA].[zh_appcode] = 'W' AND [TableA].[zh_function] = (4)", "[zpubhist]");

            // Join on [w6_ep_pubid] = [zpubhist to webp60], [zh_appcode] = [zpubhist to webp60], [zh_function] = [zpubhist to webp60]
            if (command.CommandText.Contains("[_fk_company_zpubhist_webp60_payrollp60history_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_zpubhist_webp60_payrollp60history_id" }, "[TableA].[w6_ep_pubid] = [TableB].[id] AND 'W' = [TableB].[zh_appcode] AND (4) = [TableB].[zh_function]", "[webp60]");

            // Join on [id] = [pmatch to doline]
            if (command.CommandText.Contains("[_fk_company_pmatch_doline_poporderline_id]"))
                this.SetTrueJoin(command, new string[] { "id" }, new string[] { "_fk_company_pmatch_doline_poporderline_id" }, "[TableA].[do_dcref] = [TableB].[pm_dcref] AND [TableA].[do_dcline] = [TableB].[pm_dcline]", "[doline]");

            // Join on [wps_code] = [wpnpy to wpnsc]
            if (command.CommandText.Contains("[_fk_company_wpnpy_wpnsc_payrollpaypensionscheme_wps_code]"))
                this.SetTrueJoin(command, new string[] { "wps_code" }, new string[] { "_fk_company_wpnpy_wpnsc_payrollpaypensionscheme_wps_code" }, "[TableA].[wps_code] = [TableB].[wpn_code]", "[wpnsc]");

            // Join on [wn_ref] = [wenarc to wname]
            if (command.CommandText.Contains("[_fk_company_wenarc_wname_payrollemployee_wn_ref]"))
                this.SetTrueJoin(command, new string[] { "wn_ref" }, new string[] { "_fk_company_wenarc_wname_payrollemployee_wn_ref" }, "[TableA].[wn_ref] = [TableB].[wna_ref]", "[wname]");

            // Join on [wg_group] = [wgarc to wgrup]
            if (command.CommandText.Contains("[_fk_company_wgarc_wgrup_payrollgroup_wg_group]"))
                this.SetTrueJoin(command, new string[] { "wg_group" }, new string[] { "_fk_company_wgarc_wgrup_payrollgroup_wg_group" }, "[TableA].[wg_group] = [TableB].[wga_group]", "[wgrup]");

            // Join on [cs_ref] = [chead to cstwh], [cs_whar] = [chead to cstwh]
            if (command.CommandText.Contains("[_fk_company_chead_cstwh_stockperwarehouse_cs_ref]"))
                this.SetTrueJoin(command, new string[] { "cs_ref", "cs_whar" }, new string[] { "_fk_company_chead_cstwh_stockperwarehouse_cs_ref", "_fk_company_chead_cstwh_stockperwarehouse_cs_whar" }, "[TableA].[cs_whar] = [TableB].[cx_cwcode] AND [TableA].[cs_ref] = [TableB].[cx_assembl]", "[cstwh]");

            // Join on [compid] = [sname to dmcomp]
            if (command.CommandText.Contains("[_fk_company_sname_dmcomp_crmcompany_compid]"))
                this.SetTrueJoin(command, new string[] { "compid" }, new string[] { "_fk_company_sname_dmcomp_crmcompany_compid" }, "[TableA].[customer] = [TableB].[sn_account]", "[dmcomp]");

            // Join on [sn_account] = [dmcomp to sname]
            if (command.CommandText.Contains("[_fk_company_dmcomp_sname_salesaccount_sn_account]"))
                this.SetTrueJoin(command, new string[] { "sn_account" }, new string[] { "_fk_company_dmcomp_sname_salesaccount_sn_account" }, "[TableA].[sn_account] = [TableB].[customer]", "[sname]");

            // Join on [compid] = [pname to dmcomp]
            if (command.CommandText.Contains("[_fk_company_pname_dmcomp_crmcompany_compid]"))
                this.SetTrueJoin(command, new string[] { "compid" }, new string[] { "_fk_company_pname_dmcomp_crmcompany_compid" }, "[TableA].[supplier] = [TableB].[pn_account]", "[dmcomp]");

            // Join on [pn_account] = [dmcomp to pname]
            if (command.CommandText.Contains("[_fk_company_dmcomp_pname_purchaseaccounts_pn_account]"))
                this.SetTrueJoin(command, new string[] { "pn_account" }, new string[] { "_fk_company_dmcomp_pname_purchaseaccounts_pn_account" }, "[TableA].[pn_account] = [TableB].[supplier]", "[pname]");

            // Join on [contid] = [dmhewpr to dmcont], [contid] = [dmhewpr to dmcont]
            if (command.CommandText.Contains("[_fk_company_dmhewpr_dmcont_crmcontacts_contid]"))
                this.SetTrueJoin(command, new string[] { "contid" }, new string[] { "_fk_company_dmhewpr_dmcont_crmcontacts_contid" }, "[TableA].[contid] = [TableB].[contid]", "[dmcont]");

            // Join on [sprojid] = [ihead to dmsproj]
            if (command.CommandText.Contains("[_fk_company_ihead_dmsproj_crmsalesproject_sprojid]"))
                this.SetTrueJoin(command, new string[] { "sprojid" }, new string[] { "_fk_company_ihead_dmsproj_crmsalesproject_sprojid" }, "[TableA].[projcode] = [TableB].[ih_sprojid]", "[dmsproj]");
        }

        private void SetTrueJoin(DbCommand command, string[] virtualPrimaryKey, string[] virtualForeignKey, string trueJoinExpression, string headerTable)
        {
            // Records whether either rewrite happened. If neither did, the placeholder columns are
            // turned into NULL at the end.
            bool updated = false;
            // Stays empty until one of the candidate patterns matches. An empty value means no
            // eager join was found.
            string sqlJoin = string.Empty;
            int fNo = 0;
            // For a single key this gives two patterns, one per side order. For composite keys it
            // gives four, since both the side order and the field order vary.
            string[] eagerFalseJoins = this.GetAllEagerFalseJoins(virtualPrimaryKey, virtualForeignKey);
            // Stops at the first pattern that matches. A later pattern is never tried once an
            // earlier one has matched.
            while (fNo < (eagerFalseJoins.Length) && string.IsNullOrEmpty(sqlJoin))
            {
                // Only the first occurrence is found. If the same placeholder join appears twice,
                // the Replace below still changes every copy of that exact text. The key names are
                // put into the regex unescaped, so they must contain no regex metacharacters; the
                // names used here are letters, digits and underscores.
                sqlJoin = Regex.Match(command.CommandText ?? "", eagerFalseJoins[fNo]).ToString();
                fNo++;
            }

            // Eager case: the placeholder equality was found inside a generated join.
            if (!string.IsNullOrEmpty(sqlJoin))
            {
                // Works out which alias, such as [Extent2] or [Join1], holds the primary key
                // column, for example "[Extent2].[nc_cntr]" becomes "[Extent2]". For composite
                // keys only the first field is used to find the alias, so every field is assumed
                // to sit on the same alias.
                string tablePrimaryKey = this.GetAlias(Regex.Match(sqlJoin, @"\[(Extent|Join)\d+\].\[" + virtualPrimaryKey[0] + "\\]").ToString());
                // If this search fails it returns an empty string, and GetAlias then gives an
                // empty alias. The true join would then lose its table prefix.
                string tableForeignKey = this.GetAlias(Regex.Match(sqlJoin, @"\[(Extent|Join)\d+\].\[" + virtualForeignKey[0] + "\\]").ToString());

                // Only the local copy of the template is changed. The lazy branch below replaces
                // any [TableB] that is left, but by now both placeholders have already been filled
                // in.
                trueJoinExpression = trueJoinExpression.Replace(@"[TableA]", tablePrimaryKey);
                trueJoinExpression = trueJoinExpression.Replace(@"[TableB]", tableForeignKey);
                // Puts the real ON condition in place of the whole matched placeholder condition,
                // including a composite match such as "(a = b) AND (c = d)".
                command.CommandText = command.CommandText.Replace(sqlJoin, trueJoinExpression);

                // The generated SELECT may project the placeholder column from the foreign-key
                // side. Repointing it at the real primary-key column makes the materialised key
                // value correct. The "AS" suffix limits the replacement to projections, not to
                // conditions.
                for (int i = 0; i < virtualPrimaryKey.Length; i++)
                {
                    command.CommandText = command.CommandText.Replace(tableForeignKey + ".[" + virtualForeignKey[i] + "] AS", tablePrimaryKey + ".[" + virtualPrimaryKey[i] + "] AS");
                }

                updated = true;
            }

            // Lazy case: navigation-property loading ends the query with "WHERE [Extent1].[fk] =
            // @EntityKeyValue1" (AND @EntityKeyValue2 and so on for composite keys). EndsWith
            // needs an exact match, spacing included.
            string sqlWhere = this.GetLazyFalseJoin(virtualForeignKey);
            if (command.CommandText.EndsWith(sqlWhere))
            {
                // In a lazy load the related rows are always [Extent1], so the foreign-key side is
                // fixed here.
                trueJoinExpression = trueJoinExpression.Replace(@"[TableB]", "[Extent1]");
                // The placeholder filter becomes a join to the header table under the alias
                // [TableA], followed by a WHERE on the header's primary key. The @EntityKeyValue
                // parameters keep their numbers, so the existing parameter values still apply.
                // Replace changes every occurrence of sqlWhere, not just the trailing one.
                command.CommandText = command.CommandText.Replace(sqlWhere, "INNER JOIN [dbo]." + headerTable + " AS [TableA] ON " + trueJoinExpression + " WHERE " + this.GetLazyTrueJoin("TableA", virtualPrimaryKey));

                // The placeholder foreign-key column selected from [Extent1] is served from the
                // joined header's primary key instead. Its output name is kept so the materialiser
                // still finds the column.
                for (int i = 0; i < virtualPrimaryKey.Length; i++)
                {
                    command.CommandText = command.CommandText.Replace("[Extent1].[" + virtualForeignKey[i] + "] AS [" + virtualForeignKey[i] + "]", "[TableA].[" + virtualPrimaryKey[i] + "] AS [" + virtualForeignKey[i] + "]");
                }

                updated = true;
            }

            // Neither shape matched, but the placeholder name is still in the SQL, for example a
            // projection in a sub-collection query.
            if (!updated)
            {
                // Set all the fields to NULL to fix problems in sub collections
                foreach (var field in virtualForeignKey)
                {
                    // Adding "+ null" makes every selected value of the placeholder column NULL
                    // while keeping its column name. Only projections written in the exact "[f] AS
                    // [f]" form are changed.
                    command.CommandText = command.CommandText.Replace("[" + field + "] AS [" + field + "]", "[" + field + "] + null AS [" + field + "]");
                }
            }
        }

        /// <summary>
        /// The following give all the false virtual join expressions based on differing locations of virtual keys, either primary key or joined on.
        /// </summary>
        /// <param name="virtualPrimaryKey"></param>
        /// <param name="virtualForeignKey"></param>
        /// <returns></returns>
        private string[] GetAllEagerFalseJoins(string[] virtualPrimaryKey, string[] virtualForeignKey)
        {
            // Candidate regex patterns, tried in order by SetTrueJoin, so the order here sets
            // which one wins.
            string[] result;
            // Composite keys: the generator may write the field conditions in either order and put
            // either side first, so all four combinations are produced. Mixed side orders across
            // fields are not covered.
            if (virtualPrimaryKey.Length > 1)
                result = new string[]{
                    // The first set of false joins have the key fields in their declared order
                    String.Join(
                        " AND ",
                        Enumerable.Range(0, virtualPrimaryKey.Length)
                            .Select(fNo => String.Format("\\({0}\\)",
                                this.GetEagerFalseJoin(
                                    virtualPrimaryKey[fNo],
                                    virtualForeignKey[fNo],
                                    true
                                )
                            ))
                    ),
                    String.Join(
                        " AND ",
                        Enumerable.Range(0, virtualPrimaryKey.Length)
                            .Select(fNo => String.Format("\\({0}\\)",
                                this.GetEagerFalseJoin(
                                    virtualPrimaryKey[fNo],
                                    virtualForeignKey[fNo],
                                    false
                                )
                            ))
                    ),

                    // The second set of false joins have the key fields in reverse order
                    String.Join(
                        " AND ",
                        Enumerable.Range(0, virtualPrimaryKey.Length)
                            .Reverse()
                            .Select(fNo => String.Format("\\({0}\\)",
                                this.GetEagerFalseJoin(
                                    virtualPrimaryKey[fNo],
                                    virtualForeignKey[fNo],
                                    true
                                )
                            ))
                    ),
                    String.Join(
                        " AND ",
                        Enumerable.Range(0, virtualPrimaryKey.Length)
                            .Reverse()
                            .Select(fNo => String.Format("\\({0}\\)",
                                this.GetEagerFalseJoin(
                                    virtualPrimaryKey[fNo],
                                    virtualForeignKey[fNo],
                                    false
                                )
                            ))
                    )
                };
            else
                result = new string[]{
                    GetEagerFalseJoin(virtualPrimaryKey[0], virtualForeignKey[0], true),
                    GetEagerFalseJoin(virtualPrimaryKey[0], virtualForeignKey[0], false)
                };
            // For a two-field key the second candidate looks like "\((\[(Extent|Join)\d+\].\[fk1\]
            // = ...pk1\])\) AND \((...)\)", where each parenthesised condition is escaped as a
            // literal.
            return result;
        }

        /// <summary>
        /// Get all the eager false joins based on the virtual keys. (Multiple fields)
        /// </summary>
        /// <param name="virtualPrimaryKey"></param>
        /// <param name="virtualForeignKey"></param>
        /// <param name="primaryFirst"></param>
        /// <returns></returns>
        private string GetEagerFalseJoin(string[] virtualPrimaryKey, string[] virtualForeignKey, bool primaryFirst)
        {
            // Takes the same approach as GetAllEagerFalseJoins, but with a fixed side order and
            // fields only in their declared order.
            if (virtualPrimaryKey.Length > 1)
                return String.Join(
                    " AND ",
                    Enumerable.Range(0, virtualPrimaryKey.Length)
                        .Select(fNo => String.Format("\\({0}\\)",
                            this.GetEagerFalseJoin(
                                virtualPrimaryKey[fNo],
                                virtualForeignKey[fNo],
                                primaryFirst
                            )
                        ))
                );
            else
                return GetEagerFalseJoin(virtualPrimaryKey[0], virtualForeignKey[0], primaryFirst);
        }

        /// <summary>
        /// Get the eager false join on a single field
        /// </summary>
        /// <param name="virtualPrimaryKey"></param>
        /// <param name="virtualForeignKey"></param>
        /// <param name="primaryFirst"></param>
        /// <returns></returns>
        private string GetEagerFalseJoin(string virtualPrimaryKey, string virtualForeignKey, bool primaryFirst)
        {
            // The "." between the bracketed names is an unescaped regex dot, so it matches any
            // single character there, not only a period.
            if (primaryFirst)
                return @"\[(Extent|Join)\d+\].\[" + virtualPrimaryKey + @"\] = \[(Extent|Join)\d+\].\[" + virtualForeignKey + @"\]";
            else
                return @"\[(Extent|Join)\d+\].\[" + virtualForeignKey + @"\] = \[(Extent|Join)\d+\].\[" + virtualPrimaryKey + @"\]";
        }

        /// <summary>
        /// Get the lazy false join where all the virtual keys form the where clause
        /// </summary>
        /// <param name="virtualForeignKey"></param>
        /// <returns></returns>
        private string GetLazyFalseJoin(string[] virtualForeignKey)
        {
            // For a two-field key this gives "WHERE ([Extent1].[a] = @EntityKeyValue1) AND
            // ([Extent1].[b] = @EntityKeyValue2)". A single key has no parentheses, which must
            // match the way the generator writes it for EndsWith in SetTrueJoin to succeed.
            if (virtualForeignKey.Length > 1)
                return "WHERE " + String.Join(
                    " AND ",
                    Enumerable.Range(0, virtualForeignKey.Length)
                        .Select(fNo => String.Format("({0})",
                            this.GetLazyFalseJoin(
                                virtualForeignKey[fNo],
                                fNo
                            )
                        ))
                );
            else
                return "WHERE " + GetLazyFalseJoin(virtualForeignKey[0], 0);
        }

        /// <summary>
        /// Get the lazy false join where the virtual key form the where clause
        /// </summary>
        /// <param name="virtualForeignKey"></param>
        /// <param name="fieldNo"></param>
        /// <returns></returns>
        private string GetLazyFalseJoin(string virtualForeignKey, int fieldNo)
        {
            // Parameter numbers start at 1, so fieldNo 0 gives @EntityKeyValue1.
            return String.Format("[Extent1].[{0}] = @EntityKeyValue{1}", virtualForeignKey, fieldNo + 1);
        }

        /// <summary>
        /// Get the lazy true join
        /// </summary>
        /// <param name="tableAlias"></param>
        /// <param name="virtualPrimaryKey"></param>
        /// <returns></returns>
        private string GetLazyTrueJoin(string tableAlias, string[] virtualPrimaryKey)
        {
            // Builds the replacement filter on the header table's primary key. It reuses the same
            // parameter numbering as the placeholder filter, so field i is still bound to
            // @EntityKeyValue{i+1}.
            return String.Join(
                " AND ",
                Enumerable.Range(0, virtualPrimaryKey.Length)
                    .Select(fNo => this.GetLazyTrueJoin(
                        tableAlias,
                        virtualPrimaryKey[fNo],
                        fNo
                    ))
            );
        }

        /// <summary>
        /// Get the lazy true join on a single field
        /// </summary>
        /// <param name="tableAlias"></param>
        /// <param name="virtualPrimaryKey"></param>
        /// <param name="fieldNo"></param>
        /// <returns></returns>
        private string GetLazyTrueJoin(string tableAlias, string virtualPrimaryKey, int fieldNo)
        {
            // For example, with ("TableA", "nc_cntr", 0) it gives "[TableA].[nc_cntr] =
            // @EntityKeyValue1".
            return String.Format("[{0}].[{1}] = @EntityKeyValue{2}", tableAlias, virtualPrimaryKey, fieldNo + 1);
        }

        /// <summary>
        /// Get the alias from an expression similar to "[Alias].[Field]".
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private string GetAlias(string fieldName)
        {
            // Splits on the first "." only in effect, since element 0 is taken. An empty input
            // gives a single empty element, so the result is an empty string, not an exception.
            string[] nameParts = fieldName.Split(new char[] { '.' });
            if (nameParts.Length > 0)
                return nameParts[0];
            // Split always returns at least one element, so this line is never reached.
            return string.Empty;
        }
    }
}
