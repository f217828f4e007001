/*
 * Builds every table-to-table join that the company database model knows about. Each call looks up
 * two tables by name through GetTable, passes both to a dedicated join class, and adds the new
 * join object to the shared _allJoins field. The table names in each call match the first two
 * underscore-separated parts of the join's class name, in the same order. Apart from those Add
 * calls, the method changes no state and returns nothing, so whatever later reads _allJoins sees
 * only what was added here. Each GetTable call runs as its own line executes, so a name is
 * resolved when its join is built rather than once up front.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company
{
    public partial class CompanyDatabaseModel : IDataDictionaryDatabase
    {
        #region METHODS
        /// <summary>
        /// Private, so only other members of this partial class can call it. It only calls Add on
        /// _allJoins and never clears it. Anything already in the collection stays there, and
        /// running the method twice on one instance would make every Add call twice. The method has
        /// no loop or branch: it runs the same fixed list of additions each time, in the order
        /// written.
        /// </summary>
        private void SetAllJoins()
        {
            // Each line follows one pattern: resolve the first table by name, resolve the second,
            // construct the join from the pair, then hand it to Add. Here GetTable("nacnt") is the
            // first constructor argument and GetTable("snoml") the second, matching the
            // nacnt_snoml prefix of the class name. Swapping the two names would give each table
            // to the other constructor parameter.
            _allJoins.Add(new nacnt_snoml_IntendedNominalAccount_SalesNominalTransfers(GetTable("nacnt"), GetTable("snoml")));
            // Same shape as the line above, with pnoml as the second table. nacnt is looked up
            // again here, and on many later lines, because no local variable holds the result of
            // an earlier GetTable call.
            _allJoins.Add(new nacnt_pnoml_IntendedNominalAccount_PurchaseNominalTransfers(GetTable("nacnt"), GetTable("pnoml")));
            _allJoins.Add(new nacnt_anoml_IntendedNominalAccount_CashbookNominalTransfers(GetTable("nacnt"), GetTable("anoml")));
            // nacnt is also paired with ntran here, so one first table can head joins to many
            // different second tables; each pairing is its own join object.
            _allJoins.Add(new nacnt_ntran_Account_NominalTransactions(GetTable("nacnt"), GetTable("ntran")));
            // Here nacnt is the second argument rather than the first. A table can sit on either
            // side depending on the join class, so where a name sits in one line says nothing
            // fixed about that table elsewhere in the method.
            _allJoins.Add(new ncntr_nacnt_CostCentre_NominalAccounts(GetTable("ncntr"), GetTable("nacnt")));
            // nbank later appears as the second argument for nacnt and for zxchg, so these joins
            // chain: nacnt to nbank, then nbank to aentry. The joins form a connected graph, not
            // separate pairs.
            _allJoins.Add(new nbank_aentry_NominalBank_CashbookEntries(GetTable("nbank"), GetTable("aentry")));
            // atype is joined both to aentry here and to atran further down, so one first table
            // can reach two related second tables by separate joins.
            _allJoins.Add(new atype_aentry_CashbookType_CashbookEntries(GetTable("atype"), GetTable("aentry")));
            // njob and nproj usually appear as a pair against the same second table, as here with
            // anoml. When adding a join for one of them, check whether the matching line for the
            // other already exists.
            _allJoins.Add(new njob_anoml_NominalDepartment_CashbookNominalTransfers(GetTable("njob"), GetTable("anoml")));
            _allJoins.Add(new nproj_anoml_NominalProject_CashbookNominalTransfers(GetTable("nproj"), GetTable("anoml")));
            // arhead is the second table for nacnt on this line and the first table on the next
            // line. This links nacnt through arhead to arline.
            _allJoins.Add(new nacnt_arhead_NominalAccountsNl_CashbookRecurringEntries(GetTable("nacnt"), GetTable("arhead")));
            _allJoins.Add(new arhead_arline_CashbookRecurringEntry_CashbookRecurringTrans(GetTable("arhead"), GetTable("arline")));
            // arline receives joins from arhead, njob, apname and nproj in this run of lines. A
            // second table can have several first tables, each through its own join class.
            _allJoins.Add(new njob_arline_NominalDepartment_CashbookRecurringTrans(GetTable("njob"), GetTable("arline")));
            _allJoins.Add(new apname_arline_CashbookPayeeName_CashbookRecurringTrans(GetTable("apname"), GetTable("arline")));
            _allJoins.Add(new nproj_arline_NominalProject_CashbookRecurringTrans(GetTable("nproj"), GetTable("arline")));
            // atran is the second table for aentry, atype and apname in these three lines. This
            // mirrors how arline collects several first tables just above.
            _allJoins.Add(new aentry_atran_CashbookEntry_CashbookTransactionsLines(GetTable("aentry"), GetTable("atran")));
            _allJoins.Add(new atype_atran_CashbookType_CashbookTransactionsLines(GetTable("atype"), GetTable("atran")));
            _allJoins.Add(new apname_atran_CashbookPayeeName_CashbookTransactionsLines(GetTable("apname"), GetTable("atran")));
            // hpanal is joined from pname and ppurch. Its counterpart hsanal, on the lines after
            // this one, is joined from sname and ssale, so the two history tables get parallel
            // pairs of joins.
            _allJoins.Add(new pname_hpanal_PurchaseAccountsPl_PurchaseHistories(GetTable("pname"), GetTable("hpanal")));
            _allJoins.Add(new ppurch_hpanal_PurchaseSupplyCode_PurchaseHistories(GetTable("ppurch"), GetTable("hpanal")));
            _allJoins.Add(new sname_hsanal_SalesAccountsSl_SalesHistories(GetTable("sname"), GetTable("hsanal")));
            _allJoins.Add(new ssale_hsanal_SalesCode_SalesHistories(GetTable("ssale"), GetTable("hsanal")));
            // nbank gets a second first table here (nacnt) beside zxchg a few lines later. Both
            // joins exist side by side in _allJoins.
            _allJoins.Add(new nacnt_nbank_NominalAccountsNl_NominalBank(GetTable("nacnt"), GetTable("nbank")));
            _allJoins.Add(new nacnt_nhist_NominalAccountsNl_NominalHistories(GetTable("nacnt"), GetTable("nhist")));
            _allJoins.Add(new njob_nacnt_NominalDepartment_NominalAccountsNls(GetTable("njob"), GetTable("nacnt")));
            _allJoins.Add(new nproj_nacnt_NominalProject_NominalAccountsNls(GetTable("nproj"), GetTable("nacnt")));
            _allJoins.Add(new nsubt_nacnt_NominalSubType_NominalAccountsNls(GetTable("nsubt"), GetTable("nacnt")));
            // zxchg is the first argument of many joins in this method, each to a different second
            // table. The same name is therefore looked up many times, once per line that uses it.
            _allJoins.Add(new zxchg_nbank_SystemExchangeRate_NominalBanks(GetTable("zxchg"), GetTable("nbank")));
            // nbudg is joined from nfact here and from nacnt much further down, so one table's
            // joins can be spread through the method rather than grouped together.
            _allJoins.Add(new nfact_nbudg_NominalFactor_NominalBudgets(GetTable("nfact"), GetTable("nbudg")));
            _allJoins.Add(new njob_ndetl_NominalDepartment_NominalPreJournals(GetTable("njob"), GetTable("ndetl")));
            _allJoins.Add(new nproj_ndetl_NominalProject_NominalPreJournals(GetTable("nproj"), GetTable("ndetl")));
            // ndetl has joins from njob, nproj and nhead in this group, and from nacnt further
            // down.
            _allJoins.Add(new nhead_ndetl_NominalPreJrlHeader_NominalPreJournals(GetTable("nhead"), GetTable("ndetl")));
            _allJoins.Add(new njob_nhist_NominalDepartment_NominalHistories(GetTable("njob"), GetTable("nhist")));
            _allJoins.Add(new nsubt_nhist_NominalSubType_NominalHistories(GetTable("nsubt"), GetTable("nhist")));
            _allJoins.Add(new nproj_nhist_NominalProject_NominalHistories(GetTable("nproj"), GetTable("nhist")));
            // ntype leads to nsubt, and nsubt is the first table for nacnt and nhist above. This
            // gives a chain of three tables built from separate lines whose order in the method
            // does not follow the chain.
            _allJoins.Add(new ntype_nsubt_NominalType_NominalSubTypes(GetTable("ntype"), GetTable("nsubt")));
            _allJoins.Add(new njob_ntran_NominalDepartment_NominalTransactions(GetTable("njob"), GetTable("ntran")));
            _allJoins.Add(new nproj_ntran_NominalProject_NominalTransactions(GetTable("nproj"), GetTable("ntran")));
            // This run pairs pname with several second tables (palloc, panal, pdealloch, phist,
            // ptran). zxchg lines for the same second tables are interleaved between them.
            _allJoins.Add(new pname_palloc_PurchaseAccountsPl_PurchaseAllocations(GetTable("pname"), GetTable("palloc")));
            _allJoins.Add(new zxchg_palloc_SystemExchangeRate_PurchaseAllocations(GetTable("zxchg"), GetTable("palloc")));
            _allJoins.Add(new pname_panal_PurchaseAccountsPl_PurchaseAnalysisSet(GetTable("pname"), GetTable("panal")));
            _allJoins.Add(new zxchg_panal_SystemExchangeRate_PurchaseAnalysisSet(GetTable("zxchg"), GetTable("panal")));
            _allJoins.Add(new pname_pdealloch_PurchaseAccountsPl_RectfdAllocations(GetTable("pname"), GetTable("pdealloch")));
            _allJoins.Add(new pname_phist_PurchaseAccountsPl_PurchaseCreditorsHistories(GetTable("pname"), GetTable("phist")));
            // ppurch leads to pline here, and pline is reached again from zxchg, njob, nproj,
            // cname, jchead, phead, jcline and doline elsewhere, which makes it one of the most
            // joined second tables.
            _allJoins.Add(new ppurch_pline_PurchaseSupplyCode_PurchasePirLinesDetails(GetTable("ppurch"), GetTable("pline")));
            _allJoins.Add(new zxchg_pline_SystemExchangeRate_PurchasePirLinesDetails(GetTable("zxchg"), GetTable("pline")));
            _allJoins.Add(new pname_ptran_PurchaseAccountsPl_PurchaseTransactions(GetTable("pname"), GetTable("ptran")));
            // pname is the second table in this and the next two lines, with vcntry, ppurch and
            // plook as first tables, so it sits on both sides of joins in this method.
            _allJoins.Add(new vcntry_pname_ECVATCountry_PurchaseAccountsPls(GetTable("vcntry"), GetTable("pname")));
            _allJoins.Add(new ppurch_pname_PurchaseSupplyCode_PurchaseAccountsPls(GetTable("ppurch"), GetTable("pname")));
            _allJoins.Add(new plook_pname_PurchaseLookup_PurchaseAccountsPls(GetTable("plook"), GetTable("pname")));
            _allJoins.Add(new zxchg_pprfls_SystemExchangeRate_PurchaseSupplierProfiles(GetTable("zxchg"), GetTable("pprfls")));
            _allJoins.Add(new zxchg_ptran_SystemExchangeRate_PurchaseTransactions(GetTable("zxchg"), GetTable("ptran")));
            // preasn is joined only to ptran in this method; its counterpart sreasn is joined only
            // to stran further down.
            _allJoins.Add(new preasn_ptran_PurchaseReasonsForHolding_PurchaseTransactions(GetTable("preasn"), GetTable("ptran")));
            // The sales block from here mirrors the purchase block above, with sname, salloc,
            // sdealloch, shist and stran standing where pname, palloc, pdealloch, phist and ptran
            // stood. Keep both blocks in step when adding a join to either side.
            _allJoins.Add(new sname_salloc_SalesAccountsSl_SalesAllocations(GetTable("sname"), GetTable("salloc")));
            _allJoins.Add(new zxchg_salloc_SystemExchangeRate_SalesAllocations(GetTable("zxchg"), GetTable("salloc")));
            _allJoins.Add(new sname_sanal_SalesAccountsSl_SalesAnalysisSet(GetTable("sname"), GetTable("sanal")));
            _allJoins.Add(new ssale_sanal_SalesCode_SalesAnalysisSet(GetTable("ssale"), GetTable("sanal")));
            // sanal is the second table for sname, ssale, ztax, vcomm, vcntry and zxchg in this
            // run, and later for njob, nproj and cname.
            _allJoins.Add(new ztax_sanal_SystemVatRate_SalesAnalysisSet(GetTable("ztax"), GetTable("sanal")));
            _allJoins.Add(new vcomm_sanal_ECVATCommodity_SalesAnalysisSet(GetTable("vcomm"), GetTable("sanal")));
            _allJoins.Add(new vcntry_sanal_ECVATCountry_SalesAnalysisSet(GetTable("vcntry"), GetTable("sanal")));
            _allJoins.Add(new zxchg_sanal_SystemExchangeRate_SalesAnalysisSet(GetTable("zxchg"), GetTable("sanal")));
            _allJoins.Add(new sname_sdealloch_SalesAccountsSl_RectSalesfdAllocations(GetTable("sname"), GetTable("sdealloch")));
            _allJoins.Add(new sname_shist_SalesAccountsSl_SalesDebtorsHistories(GetTable("sname"), GetTable("shist")));
            // sladlett and slcmacts are each reached from sname. slcmacts is also reached from
            // zcontacts a little further down.
            _allJoins.Add(new sname_sladlett_SalesAccountsSl_SalesCorrespContents(GetTable("sname"), GetTable("sladlett")));
            _allJoins.Add(new sname_slcmacts_SalesAccountsSl_SalesCMDiaryActions(GetTable("sname"), GetTable("slcmacts")));
            _allJoins.Add(new sname_stran_SalesAccountsSl_SalesTransactions(GetTable("sname"), GetTable("stran")));
            // sname takes vcntry as a first table here, as pname did above with the same vcntry
            // table.
            _allJoins.Add(new vcntry_sname_ECVATCountry_SalesAccountsSls(GetTable("vcntry"), GetTable("sname")));
            _allJoins.Add(new zxchg_sprfls_SystemExchangeRate_SalesCustomerProfiles(GetTable("zxchg"), GetTable("sprfls")));
            _allJoins.Add(new zxchg_stran_SystemExchangeRate_SalesTransactions(GetTable("zxchg"), GetTable("stran")));
            _allJoins.Add(new sreasn_stran_SalesReasonsForDispute_SalesTransactions(GetTable("sreasn"), GetTable("stran")));
            // zvtran is joined from vcomm, vcntry and zxchg here, and later from pname and sname
            // as well.
            _allJoins.Add(new vcomm_zvtran_ECVATCommodity_SystemVatDataCollections(GetTable("vcomm"), GetTable("zvtran")));
            _allJoins.Add(new vcntry_zvtran_ECVATCountry_SystemVatDataCollections(GetTable("vcntry"), GetTable("zvtran")));
            _allJoins.Add(new zxchg_zvtran_SystemExchangeRate_SystemVatDataCollections(GetTable("zxchg"), GetTable("zvtran")));
            // pdealloch is the second table for pname above and the first table here. These chain
            // pname to pdealloch to pdealloct. pdealloct also gets joins from ptran and aentry
            // further down.
            _allJoins.Add(new pdealloch_pdealloct_Header_Transactions(GetTable("pdealloch"), GetTable("pdealloct")));
            // The sales counterpart of the line above: sname leads to sdealloch, which leads to
            // sdealloct. sdealloct is also reached from stran and aentry later.
            _allJoins.Add(new sdealloch_sdealloct_Header_Transactions(GetTable("sdealloch"), GetTable("sdealloct")));
            // zcontacts appears as a first table here, and as a second table for pname and sname
            // further down.
            _allJoins.Add(new zcontacts_slcmacts_SystemContact_SalesCreditManagementDiaryActions(GetTable("zcontacts"), GetTable("slcmacts")));
            // First of four joins from slook to sname; the other three come later. Each uses a
            // different join class for the same table pair, and each becomes its own entry. Adding
            // a new slook-to-sname join means adding another class, not reusing one of these.
            _allJoins.Add(new slook_sname_CreditManagementGroup_CreditManagementCustomers(GetTable("slook"), GetTable("sname")));
            // znotes is the second table for pname here, and later for sname and nacnt, with a
            // separate class for each first table.
            _allJoins.Add(new pname_znotes_PurchaseAccountsPl_SupplierNotes(GetTable("pname"), GetTable("znotes")));
            _allJoins.Add(new njob_hpanal_NominalDepartment_SupplierNominalDepartmentHistories(GetTable("njob"), GetTable("hpanal")));
            // nacnt gets a join to ndetl here, although the other ndetl joins are grouped much
            // higher up. Position in the method follows no strict grouping by table.
            _allJoins.Add(new nacnt_ndetl_NominalAccount_NominalPreJournals(GetTable("nacnt"), GetTable("ndetl")));
            _allJoins.Add(new nacnt_nbudg_NominalAccount_NominalBudget(GetTable("nacnt"), GetTable("nbudg")));
            // This line and the next join pname and pprfls in both directions, with a different
            // class for each: pname first here, pprfls first next. Both objects go into _allJoins;
            // neither replaces the other.
            _allJoins.Add(new pname_pprfls_ProfileSupplierAccount_SupplierProfileByAccountCode(GetTable("pname"), GetTable("pprfls")));
            _allJoins.Add(new pprfls_pname_SupplierProfileByProfileCode_ProfileSupplierAccounts(GetTable("pprfls"), GetTable("pname")));
            _allJoins.Add(new sname_zpubhist_SalesAccountsSl_CustomerCorrespondenceHistories(GetTable("sname"), GetTable("zpubhist")));
            _allJoins.Add(new slook_sname_CustomerRegion_RegionCustomerAccounts(GetTable("slook"), GetTable("sname")));
            _allJoins.Add(new slook_sname_CustomerTerritory_TerritoryCustomerAccounts(GetTable("slook"), GetTable("sname")));
            _allJoins.Add(new nproj_hpanal_NominalProject_SupplierNominalProjectHistories(GetTable("nproj"), GetTable("hpanal")));
            _allJoins.Add(new sname_znotes_SalesAccountsSl_CustomerNotes(GetTable("sname"), GetTable("znotes")));
            _allJoins.Add(new njob_panal_NominalDepartment_SupplierAnalysis(GetTable("njob"), GetTable("panal")));
            _allJoins.Add(new njob_pline_NominalDepartment_PIRLines(GetTable("njob"), GetTable("pline")));
            // Another two-way pair: pname to pterms here, and pterms to pname on the next line.
            // The sname lines that follow do the same with sprfls and sterms.
            _allJoins.Add(new pname_pterms_TermsSupplierAccount_SupplierTermsByAccountCode(GetTable("pname"), GetTable("pterms")));
            _allJoins.Add(new pterms_pname_SupplierTermsByTermCode_TermSupplierAccounts(GetTable("pterms"), GetTable("pname")));
            // sname and sprfls are joined in both directions across this line and the next,
            // repeating the two-way pattern used above for pname and pprfls.
            _allJoins.Add(new sname_sprfls_ProfileCustomerAccount_CustomerProfileByAccountCode(GetTable("sname"), GetTable("sprfls")));
            _allJoins.Add(new sprfls_sname_CustomerProfileByProfileCode_ProfileCustomerAccounts(GetTable("sprfls"), GetTable("sname")));
            _allJoins.Add(new sname_sterms_TermsCustomerAccount_CustomerTermsByAccountCode(GetTable("sname"), GetTable("sterms")));
            _allJoins.Add(new sterms_sname_CustomerTermsByTermsCode_TermsCustomerAccounts(GetTable("sterms"), GetTable("sname")));
            // njob and nproj appear here against pname and sname as second tables. Their nproj
            // counterparts come much further down, another case where paired joins are not
            // adjacent.
            _allJoins.Add(new njob_pname_NominalDepartment_PurchaseAccountsPls(GetTable("njob"), GetTable("pname")));
            _allJoins.Add(new njob_pnoml_NominalDepartment_PurchaseNominalTransfers(GetTable("njob"), GetTable("pnoml")));
            _allJoins.Add(new njob_sanal_NominalDepartment_SalesAnalysisSet(GetTable("njob"), GetTable("sanal")));
            _allJoins.Add(new njob_sname_NominalDepartment_SalesAccountsSls(GetTable("njob"), GetTable("sname")));
            _allJoins.Add(new njob_snoml_NominalDepartment_SalesNominalTransfers(GetTable("njob"), GetTable("snoml")));
            // The same zcontacts table is the second table for both pname and sname on these two
            // lines, each through its own join class.
            _allJoins.Add(new pname_zcontacts_PurchaseAccountsPl_SupplierContacts(GetTable("pname"), GetTable("zcontacts")));
            _allJoins.Add(new sname_zcontacts_SalesAccountsSl_CustomerContacts(GetTable("sname"), GetTable("zcontacts")));
            // zvtran, joined above from three first tables, also gets pname and sname joins here.
            _allJoins.Add(new pname_zvtran_PurchaseAccounts_PurchaseAccountsVatDataCollections(GetTable("pname"), GetTable("zvtran")));
            _allJoins.Add(new sname_zvtran_SalesAccounts_SalesVatDataCollections(GetTable("sname"), GetTable("zvtran")));
            // The fourth slook-to-sname join, again with its own class. Four separate objects for
            // this one table pair are now in _allJoins.
            _allJoins.Add(new slook_sname_CustomerType_TypeCustomerAccounts(GetTable("slook"), GetTable("sname")));
            _allJoins.Add(new nacnt_znotes_NominalAccounts_NominalAccountNotes(GetTable("nacnt"), GetTable("znotes")));
            // Start of joins among the c tables: clist and cname both lead to cdetl.
            _allJoins.Add(new clist_cdetl_StockPriceList_StockPriceDetails(GetTable("clist"), GetTable("cdetl")));
            _allJoins.Add(new cname_cdetl_StockItem_StockPriceDetails(GetTable("cname"), GetTable("cdetl")));
            _allJoins.Add(new ctakepr_cfact_StocktakeProfile_StockProfiles(GetTable("ctakepr"), GetTable("cfact")));
            // ccarr is the first table for cghead here and for crhead a little further down.
            _allJoins.Add(new ccarr_cghead_Carrier_StockGRNHeaders(GetTable("ccarr"), GetTable("cghead")));
            // cghead leads to cgline, which is later the first table for cbatch, cmatch, crline,
            // cserno, ctran and ctrack. This line anchors a long chain.
            _allJoins.Add(new cghead_cgline_Grn_StockGRNLines(GetTable("cghead"), GetTable("cgline")));
            // cname to chead here; chead then leads to cline a few lines down, and chead also gets
            // joins from cstwh and cware near the end.
            _allJoins.Add(new cname_chead_Assembly_BOMWorkOrders(GetTable("cname"), GetTable("chead")));
            // chval is the second table for cstwh, cware and cname in these three lines.
            _allJoins.Add(new cstwh_chval_StockPerWarehouse_StockHistoricalStocks(GetTable("cstwh"), GetTable("chval")));
            _allJoins.Add(new cware_chval_Warehouse_StockHistoricalStocks(GetTable("cware"), GetTable("chval")));
            _allJoins.Add(new cname_chval_StockItem_StockHistoricalStocks(GetTable("cname"), GetTable("chval")));
            _allJoins.Add(new chead_cline_WorksOrder_BOMWOrderLines(GetTable("chead"), GetTable("cline")));
            // zxchg to clist sits among the c-table joins; it is the same zxchg table used for
            // many other second tables.
            _allJoins.Add(new zxchg_clist_Currency_StockPriceLists(GetTable("zxchg"), GetTable("clist")));
            _allJoins.Add(new clndcg_clndct_StockLandedCostGroup_StockLandedCostTypes(GetTable("clndcg"), GetTable("clndct")));
            // cname is the second table here and in the next five lines, even though it is the
            // first table in most of its other joins.
            _allJoins.Add(new ssale_cname_SalesCode_StockItems(GetTable("ssale"), GetTable("cname")));
            _allJoins.Add(new ccatg_cname_StockCategory_StockItems(GetTable("ccatg"), GetTable("cname")));
            _allJoins.Add(new vcntry_cname_OriginCountry_StockItems(GetTable("vcntry"), GetTable("cname")));
            _allJoins.Add(new vcomm_cname_Commodity_StockItems(GetTable("vcomm"), GetTable("cname")));
            _allJoins.Add(new cfact_cname_StockProfile_StockItems(GetTable("cfact"), GetTable("cname")));
            _allJoins.Add(new ppurch_cname_PurchaseSupplyCode_StockItems(GetTable("ppurch"), GetTable("cname")));
            // cname to cstwh. cstwh then heads many later joins (chval above, and ctran, ctrack,
            // cgline, dmline, doline, jbline, jwipr, chead below).
            _allJoins.Add(new cname_cstwh_StockItem_StockPerWarehouses(GetTable("cname"), GetTable("cstwh")));
            // ctakepr leads to cfact above and to cparm here, and later to cstwh as well.
            _allJoins.Add(new ctakepr_cparm_StocktakeProfile_StockParameter(GetTable("ctakepr"), GetTable("cparm")));
            _allJoins.Add(new pname_crhead_PurchaseAccount_StockRTVHeaders(GetTable("pname"), GetTable("crhead")));
            _allJoins.Add(new ccarr_crhead_Carrier_StockRTVHeaders(GetTable("ccarr"), GetTable("crhead")));
            _allJoins.Add(new pname_crline_PurchaseAccount_StockRTVLines(GetTable("pname"), GetTable("crline")));
            _allJoins.Add(new cname_crline_StockItem_StockRTVLines(GetTable("cname"), GetTable("crline")));
            _allJoins.Add(new cware_crline_WarehouseReturnedFrom_StockRTVLines(GetTable("cware"), GetTable("crline")));
            // crhead to crline. crline is also the second table for pname, cname, cware and,
            // further down, cgline, and the first table for one ctrack join.
            _allJoins.Add(new crhead_crline_Rtv_StockRTVLines(GetTable("crhead"), GetTable("crline")));
            _allJoins.Add(new cname_cserno_StockItem_StockSerialNumbers(GetTable("cname"), GetTable("cserno")));
            _allJoins.Add(new cname_csplit_StockItem_StockBatchSplits(GetTable("cname"), GetTable("csplit")));
            _allJoins.Add(new cware_csplit_Warehouse_StockBatchSplits(GetTable("cware"), GetTable("csplit")));
            // cname to cstruc. The same ordered pair appears again near the end with a different
            // class, so two join objects link these two tables.
            _allJoins.Add(new cname_cstruc_Component_BOMAssemblyComponents(GetTable("cname"), GetTable("cstruc")));
            _allJoins.Add(new cname_ctrack_StockItem_StockTrackingOfItems(GetTable("cname"), GetTable("ctrack")));
            _allJoins.Add(new cware_ctrack_Warehouse_StockTrackingOfItems(GetTable("cware"), GetTable("ctrack")));
            // ctrack collects joins from many first tables across the method: cname, cware, ihead
            // here, and later cbatch, cserno, cstwh, ctran, cgline and crline.
            _allJoins.Add(new ihead_ctrack_SOrderPDocument_StockTrackingOfItems(GetTable("ihead"), GetTable("ctrack")));
            _allJoins.Add(new cware_ctran_Warehouse_StockTransactions(GetTable("cware"), GetTable("ctran")));
            // dmhead and dmline each take pname, zxchg and cname joins, and dmhead leads to dmline
            // a few lines below.
            _allJoins.Add(new pname_dmhead_PurchaseAccount_POPModelOrderHeaders(GetTable("pname"), GetTable("dmhead")));
            _allJoins.Add(new zxchg_dmhead_Currency_POPModelOrderHeaders(GetTable("zxchg"), GetTable("dmhead")));
            _allJoins.Add(new pname_dmline_PurchaseAccount_POPModelOrderLines(GetTable("pname"), GetTable("dmline")));
            _allJoins.Add(new cname_dmline_StockItem_POPModelOrderLines(GetTable("cname"), GetTable("dmline")));
            _allJoins.Add(new zxchg_dmline_Currency_POPModelOrderLines(GetTable("zxchg"), GetTable("dmline")));
            _allJoins.Add(new cware_dmline_IntendedWarehouse_POPModelOrderLines(GetTable("cware"), GetTable("dmline")));
            _allJoins.Add(new dmhead_dmline_Model_POPModelOrderLines(GetTable("dmhead"), GetTable("dmline")));
            // doline first appears here as a second table for zxchg and drhead. It gains more
            // first tables further down, including two separate pname joins and two separate dodoc
            // joins.
            _allJoins.Add(new zxchg_doline_Currency_POPOrderLines(GetTable("zxchg"), GetTable("doline")));
            _allJoins.Add(new drhead_doline_RequisitionDocument_POPOrderLines(GetTable("drhead"), GetTable("doline")));
            _allJoins.Add(new pname_drline_PurchaseAccount_POPRequisitionLines(GetTable("pname"), GetTable("drline")));
            _allJoins.Add(new cname_drline_StockItem_POPRequisitionLines(GetTable("cname"), GetTable("drline")));
            // dsprod is the second table for pname, cname, zxchg and cfact in these four lines.
            _allJoins.Add(new pname_dsprod_PurchaseAccount_POPSupplierProducts(GetTable("pname"), GetTable("dsprod")));
            _allJoins.Add(new cname_dsprod_StockItem_POPSupplierProducts(GetTable("cname"), GetTable("dsprod")));
            _allJoins.Add(new zxchg_dsprod_Currency_POPSupplierProducts(GetTable("zxchg"), GetTable("dsprod")));
            _allJoins.Add(new cfact_dsprod_StockProfile_POPSupplierProducts(GetTable("cfact"), GetTable("dsprod")));
            // fasset is joined from pname here and from nacnt four times further down, with a
            // different class for each.
            _allJoins.Add(new pname_fasset_PurchaseAccount_FixedAssetsAssets(GetTable("pname"), GetTable("fasset")));
            // Start of the h-table joins. wparm and wname are the first table for several record
            // tables (habtrn, hdttrn, hjhtrn, hsltrn, htrtrn), usually on neighbouring lines.
            _allJoins.Add(new wparm_habtrn_PayrollOption_PersonnelAbsenceRecords(GetTable("wparm"), GetTable("habtrn")));
            _allJoins.Add(new hsreas_habtrn_Reason_PersonnelAbsenceRecords(GetTable("hsreas"), GetTable("habtrn")));
            _allJoins.Add(new wname_habtrn_Employee_PersonnelAbsenceRecords(GetTable("wname"), GetTable("habtrn")));
            _allJoins.Add(new wname_hbenft_Employee_PersonnelBenefit(GetTable("wname"), GetTable("hbenft")));
            _allJoins.Add(new hdiscp_hdttrn_Discipline_PersonnelDisciplineRecords(GetTable("hdiscp"), GetTable("hdttrn")));
            _allJoins.Add(new wparm_hdttrn_PayrollOption_PersonnelDisciplineRecords(GetTable("wparm"), GetTable("hdttrn")));
            _allJoins.Add(new wname_hdttrn_Employee_PersonnelDisciplineRecords(GetTable("wname"), GetTable("hdttrn")));
            // hwkpat leads to hewpr here and to hwpatd a little further down.
            _allJoins.Add(new hwkpat_hewpr_Pattern_PersonnelEmployeePatterns(GetTable("hwkpat"), GetTable("hewpr")));
            _allJoins.Add(new wname_hewpr_Employee_PersonnelEmployeePatterns(GetTable("wname"), GetTable("hewpr")));
            _allJoins.Add(new wdept_hjhtrn_PayrollDepartment_PersonnelJobDetails(GetTable("wdept"), GetTable("hjhtrn")));
            _allJoins.Add(new wparm_hjhtrn_PayrollOption_PersonnelJobDetails(GetTable("wparm"), GetTable("hjhtrn")));
            _allJoins.Add(new hjobs_hjhtrn_PersonnelJobsFile_PersonnelJobDetails(GetTable("hjobs"), GetTable("hjhtrn")));
            _allJoins.Add(new wname_hjhtrn_Employee_PersonnelJobDetails(GetTable("wname"), GetTable("hjhtrn")));
            _allJoins.Add(new hethnc_hname_EthnicOrigin_PersonnelEmployees(GetTable("hethnc"), GetTable("hname")));
            _allJoins.Add(new hmarrd_hname_MaritalStatus_PersonnelEmployees(GetTable("hmarrd"), GetTable("hname")));
            // hname is the first table and wname the second. This links the h tables and the w
            // tables, since wname heads most of the later payroll joins.
            _allJoins.Add(new hname_wname_Employee_PayrollEmployee(GetTable("hname"), GetTable("wname")));
            // A c-table join placed among the h-table joins. Lines in this method are not strictly
            // grouped by area.
            _allJoins.Add(new cname_hsanal_Product_SalesHistories(GetTable("cname"), GetTable("hsanal")));
            _allJoins.Add(new wparm_hsltrn_PayrollOption_PersonnelSalaryHistories(GetTable("wparm"), GetTable("hsltrn")));
            _allJoins.Add(new wname_hsltrn_Employee_PersonnelSalaryHistories(GetTable("wname"), GetTable("hsltrn")));
            _allJoins.Add(new htrain_htrtrn_Training_PersonnelTrainingRecords(GetTable("htrain"), GetTable("htrtrn")));
            _allJoins.Add(new wparm_htrtrn_PayrollOption_PersonnelTrainingRecords(GetTable("wparm"), GetTable("htrtrn")));
            _allJoins.Add(new wname_htrtrn_Employee_PersonnelTrainingRecords(GetTable("wname"), GetTable("htrtrn")));
            _allJoins.Add(new hwkpat_hwpatd_Pattern_PersonnelPatternDetails(GetTable("hwkpat"), GetTable("hwpatd")));
            // ialloc is the second table for sname, ssale, cware, ihead and cname in these five
            // lines.
            _allJoins.Add(new sname_ialloc_SalesAccount_SOPAllocations(GetTable("sname"), GetTable("ialloc")));
            _allJoins.Add(new ssale_ialloc_SalesCode_SOPAllocations(GetTable("ssale"), GetTable("ialloc")));
            _allJoins.Add(new cware_ialloc_Warehouse_SOPAllocations(GetTable("cware"), GetTable("ialloc")));
            _allJoins.Add(new ihead_ialloc_SOPHeader_SOPAllocations(GetTable("ihead"), GetTable("ialloc")));
            _allJoins.Add(new cname_ialloc_StockItem_SOPAllocations(GetTable("cname"), GetTable("ialloc")));
            // ihead to itran. itran also gets joins from ssale, vcntry, vcomm, cware, zxchg and
            // cname just below, and later from jwipr, njob, nproj and twice from jcline.
            _allJoins.Add(new ihead_itran_SOPHeader_SOPTransactions(GetTable("ihead"), GetTable("itran")));
            _allJoins.Add(new cware_ihead_Warehouse_SOPHeaders(GetTable("cware"), GetTable("ihead")));
            _allJoins.Add(new ssale_itran_SalesCode_SOPTransactions(GetTable("ssale"), GetTable("itran")));
            _allJoins.Add(new vcntry_itran_OriginCountry_SOPTransactions(GetTable("vcntry"), GetTable("itran")));
            _allJoins.Add(new vcomm_itran_Commodity_SOPTransactions(GetTable("vcomm"), GetTable("itran")));
            _allJoins.Add(new cware_itran_LineWarehouse_SOPTransactions(GetTable("cware"), GetTable("itran")));
            _allJoins.Add(new zxchg_itran_Currency_SOPTransactions(GetTable("zxchg"), GetTable("itran")));
            _allJoins.Add(new cname_itran_StockItem_SOPTransactions(GetTable("cname"), GetTable("itran")));
            // Start of the j-table joins. jbhead leads to jbline, and jbline then takes first
            // tables from the c, p, s and w tables as well as from jccode and jscon.
            _allJoins.Add(new jbhead_jbline_CostingBatchHeader_CostingBatchDetails(GetTable("jbhead"), GetTable("jbline")));
            _allJoins.Add(new jccode_jbline_CostingCostCode_CostingBatchDetails(GetTable("jccode"), GetTable("jbline")));
            _allJoins.Add(new ppurch_jbline_PurchaseSupplyCode_CostingBatchDetails(GetTable("ppurch"), GetTable("jbline")));
            _allJoins.Add(new ssale_jbline_SalesCode_CostingBatchDetails(GetTable("ssale"), GetTable("jbline")));
            _allJoins.Add(new cname_jbline_StockItem_CostingBatchDetails(GetTable("cname"), GetTable("jbline")));
            _allJoins.Add(new cware_jbline_StockWarehouse_CostingBatchDetails(GetTable("cware"), GetTable("jbline")));
            _allJoins.Add(new jscon_jbline_Subcontractor_CostingBatchDetails(GetTable("jscon"), GetTable("jbline")));
            // wname and wpayd are joined to jbline here, and again to jwipr further down in the
            // same order.
            _allJoins.Add(new wname_jbline_PayrollEmployee_CostingBatchDetails(GetTable("wname"), GetTable("jbline")));
            _allJoins.Add(new wpayd_jbline_PayrollPayment_CostingBatchDetails(GetTable("wpayd"), GetTable("jbline")));
            // jccode leads to jccost here, and jccost heads joins to jcline and jwipr below.
            // jctype, ppurch, ssale and cname each lead to jccode on the next lines.
            _allJoins.Add(new jccode_jccost_CostingCostCode_CostingCostCodeRates(GetTable("jccode"), GetTable("jccost")));
            _allJoins.Add(new jctype_jccode_CostingType_CostingCostCodes(GetTable("jctype"), GetTable("jccode")));
            _allJoins.Add(new ppurch_jccode_PurchaseSupplyCode_CostingCostCodes(GetTable("ppurch"), GetTable("jccode")));
            _allJoins.Add(new ssale_jccode_SalesCode_CostingCostCodes(GetTable("ssale"), GetTable("jccode")));
            _allJoins.Add(new cname_jccode_StockItem_CostingCostCodes(GetTable("cname"), GetTable("jccode")));
            // jchead is the second table for sname and jdept here and for jcntr much further down.
            // It then leads to jcline, jwipr and pline.
            _allJoins.Add(new sname_jchead_SalesAccount_CostingJobHeaders(GetTable("sname"), GetTable("jchead")));
            _allJoins.Add(new jdept_jchead_CostingDepartment_CostingJobHeaders(GetTable("jdept"), GetTable("jchead")));
            _allJoins.Add(new jccost_jcline_CostingCostCodeRate_CostingJobDetails(GetTable("jccost"), GetTable("jcline")));
            // jcline is the second table for jccost, jchead, jphead and cname. Later it is the
            // first table for jwipr, doline, pline, dmline, jbline and itran.
            _allJoins.Add(new jchead_jcline_CostingJobHeader_CostingJobDetails(GetTable("jchead"), GetTable("jcline")));
            _allJoins.Add(new jphead_jcline_CostingFramework_CostingJobDetails(GetTable("jphead"), GetTable("jcline")));
            _allJoins.Add(new cname_jcline_StockItem_CostingJobDetails(GetTable("cname"), GetTable("jcline")));
            // jcntr is the first table for jehead here and for jchead later. This links estimates
            // and job headers through the same table.
            _allJoins.Add(new sname_jcntr_SalesAccount_CostingContracts(GetTable("sname"), GetTable("jcntr")));
            _allJoins.Add(new sname_jehead_SalesAccount_CostingEstimateHeaders(GetTable("sname"), GetTable("jehead")));
            _allJoins.Add(new jcntr_jehead_Contract_CostingEstimateHeaders(GetTable("jcntr"), GetTable("jehead")));
            _allJoins.Add(new jdept_jehead_CostingDepartment_CostingEstimateHeaders(GetTable("jdept"), GetTable("jehead")));
            // jeline is the second table for jccode, jphead and cname in these lines, and for
            // jehead further down.
            _allJoins.Add(new jccode_jeline_CostingCostCode_CostingEstimateDetails(GetTable("jccode"), GetTable("jeline")));
            _allJoins.Add(new jphead_jeline_CostingFramework_CostingEstimateDetails(GetTable("jphead"), GetTable("jeline")));
            _allJoins.Add(new cname_jeline_StockItem_CostingEstimateDetails(GetTable("cname"), GetTable("jeline")));
            // jphead leads to jpline here, as well as to jcline and jeline above.
            _allJoins.Add(new jccode_jpline_CostingCostCode_CostingFrameworkDetails(GetTable("jccode"), GetTable("jpline")));
            _allJoins.Add(new jphead_jpline_CostingFramework_CostingFrameworkDetails(GetTable("jphead"), GetTable("jpline")));
            _allJoins.Add(new jscon_jsctr_CostingSubcontractor_CostingSubcontractorTransactions(GetTable("jscon"), GetTable("jsctr")));
            // jwipr is the second table for jccost, jchead, ppurch, pname, ssale, cname, cware,
            // jscon, wname and wpayd in this run. It is later joined from jcline and cstwh too.
            _allJoins.Add(new jccost_jwipr_CostingCostCodeRate_CostingWorkInProgressItems(GetTable("jccost"), GetTable("jwipr")));
            _allJoins.Add(new jchead_jwipr_CostingJobHeader_CostingWorkInProgressItems(GetTable("jchead"), GetTable("jwipr")));
            _allJoins.Add(new ppurch_jwipr_PurchaseSupplyCode_CostingWorkInProgressItems(GetTable("ppurch"), GetTable("jwipr")));
            _allJoins.Add(new pname_jwipr_PurchaseAccount_CostingWorkInProgressItems(GetTable("pname"), GetTable("jwipr")));
            _allJoins.Add(new ssale_jwipr_SalesCode_CostingWorkInProgressItems(GetTable("ssale"), GetTable("jwipr")));
            _allJoins.Add(new cname_jwipr_StockItem_CostingWorkInProgressItems(GetTable("cname"), GetTable("jwipr")));
            _allJoins.Add(new cware_jwipr_StockWarehouse_CostingWorkInProgressItems(GetTable("cware"), GetTable("jwipr")));
            _allJoins.Add(new jscon_jwipr_Subcontractor_CostingWorkInProgressItems(GetTable("jscon"), GetTable("jwipr")));
            _allJoins.Add(new wname_jwipr_PayrollEmployee_CostingWorkInProgressItems(GetTable("wname"), GetTable("jwipr")));
            _allJoins.Add(new wpayd_jwipr_PayrollPayment_CostingWorkInProgressItems(GetTable("wpayd"), GetTable("jwipr")));
            // pline gets cname and jchead joins here, separate from the earlier ppurch, zxchg and
            // njob joins to the same table.
            _allJoins.Add(new cname_pline_StockItem_PurchasePirLinesDetails(GetTable("cname"), GetTable("pline")));
            _allJoins.Add(new jchead_pline_CostingJobHeader_PurchasePirLinesDetails(GetTable("jchead"), GetTable("pline")));
            _allJoins.Add(new cname_sanal_Product_SalesAnalysisSet(GetTable("cname"), GetTable("sanal")));
            // cware is the first table for sname here, among joins whose other c-table joins are
            // mostly to stock and order tables.
            _allJoins.Add(new cware_sname_DateWarehouse_SalesAccounts(GetTable("cware"), GetTable("sname")));
            // Start of the w-table joins. wctrl leads to wgrup here and later to wparm and wtran.
            _allJoins.Add(new wctrl_wgrup_PayrollControl_PayrollGroup(GetTable("wctrl"), GetTable("wgrup")));
            _allJoins.Add(new wname_wcvrlett_Employee_PayrollCoverLetterContents(GetTable("wname"), GetTable("wcvrlett")));
            // weaos is the second table for both wparm and wname, following the wparm-then-wname
            // order seen in the h-table joins.
            _allJoins.Add(new wparm_weaos_PayrollOption_PayrollEmpAttachOrders(GetTable("wparm"), GetTable("weaos")));
            _allJoins.Add(new wname_weaos_Employee_PayrollEmpAttachOrders(GetTable("wname"), GetTable("weaos")));
            _allJoins.Add(new wname_webp60_Employee_PayrollP60Histories(GetTable("wname"), GetTable("webp60")));
            _allJoins.Add(new wname_wenic_Employee_PayrollNics(GetTable("wname"), GetTable("wenic")));
            _allJoins.Add(new wparm_wenrol_PayrollOption_PayrollEmpAutoEnrols(GetTable("wparm"), GetTable("wenrol")));
            // wepen is the second table for wpnsc, wpngp, wpnps and wname here. It is then the
            // first table for wephld on the line after.
            _allJoins.Add(new wpnsc_wepen_PensionScheme_PayrollEmpPensionDetails(GetTable("wpnsc"), GetTable("wepen")));
            _allJoins.Add(new wpngp_wepen_CurrentPensionGroup_PayrollEmpPensionDetails(GetTable("wpngp"), GetTable("wepen")));
            _allJoins.Add(new wpnps_wepen_CurrentPensionPaymentSource_PayrollEmpPensionDetails(GetTable("wpnps"), GetTable("wepen")));
            _allJoins.Add(new wname_wepen_Employee_PayrollEmpPensionDetails(GetTable("wname"), GetTable("wepen")));
            _allJoins.Add(new wepen_wephld_PayrollEmpPensionDetail_PayrollEmpPenHeldContribs(GetTable("wepen"), GetTable("wephld")));
            _allJoins.Add(new wname_wesmp_Employee_PayrollSmpEmpDetails(GetTable("wname"), GetTable("wesmp")));
            _allJoins.Add(new wname_wespp_Employee_PayrollPaterAdoptEmpDetls(GetTable("wname"), GetTable("wespp")));
            // wsqdhr leads to wesqds here and to wsqddt further down. wesqds also gets a wname
            // join on the next line.
            _allJoins.Add(new wsqdhr_wesqds_SspQualifyingDayPattern_PayrollSspEmployeeQualifyingDays(GetTable("wsqdhr"), GetTable("wesqds")));
            _allJoins.Add(new wname_wesqds_Employee_PayrollSspEmployeeQualifyingDays(GetTable("wname"), GetTable("wesqds")));
            // habtrn, the second table in earlier h-table joins, is the first table here. This
            // links it to wesspt, which also gets a wname join on the next line.
            _allJoins.Add(new habtrn_wesspt_PersonnelAbsenceRecord_PayrollSspEmpDailyDetails(GetTable("habtrn"), GetTable("wesspt")));
            _allJoins.Add(new wname_wesspt_Employee_PayrollSspEmpDailyDetails(GetTable("wname"), GetTable("wesspt")));
            _allJoins.Add(new wname_wetxc_Employee_PayrollEmpTaxCredits(GetTable("wname"), GetTable("wetxc")));
            // whist is the second table for wparm and wname here, and later for zpubhist.
            _allJoins.Add(new wparm_whist_PayrollOption_PayrollHistories(GetTable("wparm"), GetTable("whist")));
            _allJoins.Add(new wname_whist_Employee_PayrollHistories(GetTable("wname"), GetTable("whist")));
            _allJoins.Add(new wname_whtran_Employee_PayrollTransactionHistories(GetTable("wname"), GetTable("whtran")));
            _allJoins.Add(new wpayd_whtran_PaymentDeduction_PayrollTransactionHistories(GetTable("wpayd"), GetTable("whtran")));
            // wname is the second table for wbank, wgrup, wparm and wprof around here, although it
            // is the first table in most of its joins.
            _allJoins.Add(new wbank_wname_BankAccount_PayrollEmployees(GetTable("wbank"), GetTable("wname")));
            _allJoins.Add(new wname_wenrol_Employee_PayrollEmpAutoEnrol(GetTable("wname"), GetTable("wenrol")));
            _allJoins.Add(new wgrup_wname_PayrollGroup_PayrollEmployees(GetTable("wgrup"), GetTable("wname")));
            _allJoins.Add(new wparm_wname_PayrollOption_PayrollEmployees(GetTable("wparm"), GetTable("wname")));
            _allJoins.Add(new wprof_wname_PayrollProfile_PayrollEmployees(GetTable("wprof"), GetTable("wname")));
            _allJoins.Add(new wname_wcontacts_Employee_PayrollEmployeeContact(GetTable("wname"), GetTable("wcontacts")));
            // wparm is the second table for wbank and wctrl on these two lines, while it is the
            // first table in many other joins.
            _allJoins.Add(new wbank_wparm_CompanyBankAccount_PayrollOptions(GetTable("wbank"), GetTable("wparm")));
            _allJoins.Add(new wctrl_wparm_PayrollControl_PayrollOption(GetTable("wctrl"), GetTable("wparm")));
            _allJoins.Add(new wsqdhr_wsqddt_SspQualifyingDayPatterns_PayrollSspQdsProfDetails(GetTable("wsqdhr"), GetTable("wsqddt")));
            // wtran is joined from wctrl, wname and wpayd here, and from njob and nproj further
            // down.
            _allJoins.Add(new wctrl_wtran_PayrollControl_PayrollTransactions(GetTable("wctrl"), GetTable("wtran")));
            _allJoins.Add(new wname_wtran_Employee_PayrollTransactions(GetTable("wname"), GetTable("wtran")));
            _allJoins.Add(new wpayd_wtran_PayrollPaymentsDeductn_PayrollTransactions(GetTable("wpayd"), GetTable("wtran")));
            _allJoins.Add(new wname_wcrbnft_Employee_PayrollCompanyCarBenefits(GetTable("wname"), GetTable("wcrbnft")));
            _allJoins.Add(new wparm_wcrbnft_PayrollOption_PayrollCompanyCarBenefits(GetTable("wparm"), GetTable("wcrbnft")));
            // jwipr, until now only a second table, is the first table here, linking to itran. The
            // next lines make jcline the first table for jwipr, doline, pline and dmline.
            _allJoins.Add(new jwipr_itran_CostingWorkInProgress_SOPTransactions(GetTable("jwipr"), GetTable("itran")));
            _allJoins.Add(new jcline_jwipr_CostingJobDetail_CostingWorkInProgressItems(GetTable("jcline"), GetTable("jwipr")));
            _allJoins.Add(new jcline_doline_CostingJobDetail_POPOrderLines(GetTable("jcline"), GetTable("doline")));
            _allJoins.Add(new jcline_pline_CostingJobDetail_PurchasePirLinesDetails(GetTable("jcline"), GetTable("pline")));
            _allJoins.Add(new jcline_dmline_CostingJobDetail_POPModelOrderLines(GetTable("jcline"), GetTable("dmline")));
            // A single header-to-detail join between iwxhead and iwxtran.
            _allJoins.Add(new iwxhead_iwxtran_PegasusWebXchangeMobileOrderHeader_PegasusWebXchangeMobileOrderDetails(GetTable("iwxhead"), GetTable("iwxtran")));
            _allJoins.Add(new jcntr_jchead_Contract_CostingJobHeaders(GetTable("jcntr"), GetTable("jchead")));
            // zwximtse leads to both zwximtsh and zwximtss. zwximb then leads to zwximtse and
            // zwximsdh a few lines down, so zwximb sits at the top of these chains.
            _allJoins.Add(new zwximtse_zwximtsh_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetPaymentDeductions(GetTable("zwximtse"), GetTable("zwximtsh")));
            _allJoins.Add(new zwximtse_zwximtss_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetSectionDetails(GetTable("zwximtse"), GetTable("zwximtss")));
            // zwximsdh leads to zwximsdd here, and zwximsdh is itself the second table for zwximb
            // three lines below.
            _allJoins.Add(new zwximsdh_zwximsdd_PegasusWebXchangePwxOrderHeader_PegasusWebXchangePwxOrderDetails(GetTable("zwximsdh"), GetTable("zwximsdd")));
            _allJoins.Add(new zwximb_zwximc_SystemPwxBatchHeader_SystemPwxChangeRequests(GetTable("zwximb"), GetTable("zwximc")));
            _allJoins.Add(new zwximb_zwximtse_SystemPwxBatchHeader_PegasusWebXchangeTimesheetEmployeeDetails(GetTable("zwximb"), GetTable("zwximtse")));
            _allJoins.Add(new zwximb_zwximsdh_SystemPwxBatchHeader_PegasusWebXchangePwxOrderHeaders(GetTable("zwximb"), GetTable("zwximsdh")));
            // stran and ptran become first tables here, leading to the allocation tables that
            // sname and pname also reach directly above.
            _allJoins.Add(new stran_salloc_SalesTransaction_SalesAllocations(GetTable("stran"), GetTable("salloc")));
            _allJoins.Add(new stran_sdealloct_SalesTransaction_SalesRectfdAllocTrans(GetTable("stran"), GetTable("sdealloct")));
            _allJoins.Add(new ptran_palloc_PurchaseTransaction_PurchaseAllocations(GetTable("ptran"), GetTable("palloc")));
            _allJoins.Add(new ptran_pdealloct_PurchaseTransaction_PurchaseRectfdAllocTrans(GetTable("ptran"), GetTable("pdealloct")));
            // aentry leads to both sdealloct and pdealloct on these two lines. These dealloct
            // tables are therefore reachable from a header, from a transaction table and from
            // aentry.
            _allJoins.Add(new aentry_sdealloct_CashbookEntrySalesRectify_SalesRectfdAllocTrans(GetTable("aentry"), GetTable("sdealloct")));
            _allJoins.Add(new aentry_pdealloct_CashbookEntryPurchaseRectify_PurchaseRectfdAllocTrans(GetTable("aentry"), GetTable("pdealloct")));
            // plook leads to phead here, as it led to pname above; phead gets more joins from
            // pname and zxchg much further down.
            _allJoins.Add(new plook_phead_PurchaseLookup_PurchasePirHeaders(GetTable("plook"), GetTable("phead")));
            // cbatch is the second table here and for cname on the next line. It is later the
            // first table for ctitem and ctrack.
            _allJoins.Add(new cgline_cbatch_StockGRNLine_StockBatchNumbers(GetTable("cgline"), GetTable("cbatch")));
            _allJoins.Add(new cname_cbatch_StockItem_StockBatchNumbers(GetTable("cname"), GetTable("cbatch")));
            _allJoins.Add(new pname_cgline_PurchaseAccount_StockGRNLines(GetTable("pname"), GetTable("cgline")));
            _allJoins.Add(new cstwh_cgline_StockPerWarehouse_StockGRNLines(GetTable("cstwh"), GetTable("cgline")));
            _allJoins.Add(new cware_cgline_StockWarehouse_StockGRNLines(GetTable("cware"), GetTable("cgline")));
            // cmatch is the second table for cgline here and for doline two lines down.
            _allJoins.Add(new cgline_cmatch_StockGRNLine_StockGRNLinesMatched(GetTable("cgline"), GetTable("cmatch")));
            _allJoins.Add(new cname_cgline_StockItem_StockGRNLines(GetTable("cname"), GetTable("cgline")));
            _allJoins.Add(new doline_cmatch_POPOrderLine_StockGRNLinesMatchedPOrds(GetTable("doline"), GetTable("cmatch")));
            // ctran is joined from cname here, after the cware join much higher up, and from cstwh
            // and cgline below. It then leads to ctrack and ctxtra.
            _allJoins.Add(new cname_ctran_StockItem_StockTransactions(GetTable("cname"), GetTable("ctran")));
            // cnoml is the second table for njob, nacnt and nproj in these three lines, the same
            // trio of first tables used for other nominal transfer tables above.
            _allJoins.Add(new njob_cnoml_NominalDepartment_StockNominalTransfers(GetTable("njob"), GetTable("cnoml")));
            _allJoins.Add(new nacnt_cnoml_IntendedNominalAccount_StockNominalTransfers(GetTable("nacnt"), GetTable("cnoml")));
            _allJoins.Add(new nproj_cnoml_NominalProject_StockNominalTransfers(GetTable("nproj"), GetTable("cnoml")));
            // clndct, reached from clndcg above, leads to cnxtra here and to ctxtra further down.
            _allJoins.Add(new clndct_cnxtra_StockLandedCostType_StockNameExtras(GetTable("clndct"), GetTable("cnxtra")));
            _allJoins.Add(new cname_cnxtra_StockItem_StockNameExtras(GetTable("cname"), GetTable("cnxtra")));
            // cgline is the first table for crline and cserno here, extending the chain that
            // started at cghead.
            _allJoins.Add(new cgline_crline_StockGRNLine_StockRTVLines(GetTable("cgline"), GetTable("crline")));
            _allJoins.Add(new cgline_cserno_StockGRNLine_StockSerialNumbers(GetTable("cgline"), GetTable("cserno")));
            _allJoins.Add(new cstwh_ctran_StockPerWarehouse_StockTransactions(GetTable("cstwh"), GetTable("ctran")));
            // cstwh is the second table for pname, ctakepr and cware in this run, although it is
            // the first table in many other joins.
            _allJoins.Add(new pname_cstwh_PurchaseAccount_StockPerWarehouses(GetTable("pname"), GetTable("cstwh")));
            _allJoins.Add(new ctakepr_cstwh_StockTakeProfile_StockPerWarehouses(GetTable("ctakepr"), GetTable("cstwh")));
            _allJoins.Add(new cware_cstwh_StockWarehouse_StockPerWarehouses(GetTable("cware"), GetTable("cstwh")));
            // ctitem is the second table for both cbatch and cserno here, and the next lines join
            // the same two tables to ctrack as well.
            _allJoins.Add(new cbatch_ctitem_StockBatchNumber_StockTraceableItem(GetTable("cbatch"), GetTable("ctitem")));
            _allJoins.Add(new cserno_ctitem_StockSerialNumber_StockTraceableItem(GetTable("cserno"), GetTable("ctitem")));
            _allJoins.Add(new cbatch_ctrack_StockBatchNumber_StockTrackingOfItems(GetTable("cbatch"), GetTable("ctrack")));
            _allJoins.Add(new cserno_ctrack_StockSerialNumber_StockTrackingOfItems(GetTable("cserno"), GetTable("ctrack")));
            _allJoins.Add(new cstwh_ctrack_StockPerWarehouse_StockTrackingOfItems(GetTable("cstwh"), GetTable("ctrack")));
            _allJoins.Add(new ctran_ctrack_StockTransaction_StockTrackingOfItems(GetTable("ctran"), GetTable("ctrack")));
            // cgline leads to ctran here, giving a second path from cgline to ctrack: directly,
            // and through ctran.
            _allJoins.Add(new cgline_ctran_StockGRNLine_StockTransaction(GetTable("cgline"), GetTable("ctran")));
            _allJoins.Add(new clndct_ctxtra_StockLandedCostType_StockTransactionExtras(GetTable("clndct"), GetTable("ctxtra")));
            _allJoins.Add(new ctran_ctxtra_StockTransaction_StockTransactionExtras(GetTable("ctran"), GetTable("ctxtra")));
            // dmline gets cstwh, njob and nproj joins here, well apart from its other joins near
            // dmhead.
            _allJoins.Add(new cstwh_dmline_StockPerWarehouse_POPModelOrderLines(GetTable("cstwh"), GetTable("dmline")));
            _allJoins.Add(new njob_dmline_NominalDepartment_POPModelOrderLines(GetTable("njob"), GetTable("dmline")));
            _allJoins.Add(new nproj_dmline_NominalProject_POPModelOrderLines(GetTable("nproj"), GetTable("dmline")));
            // doline leads to pline here and to pmatch further down. doline is the first table for
            // these joins while it is the second table for most others.
            _allJoins.Add(new doline_pline_POPOrderLine_PurchasePirLinesDetail(GetTable("doline"), GetTable("pline")));
            // First of two separate pname-to-doline joins; the second comes a few lines below with
            // its own class.
            _allJoins.Add(new pname_doline_PurchaseAccount_POPOrderLines(GetTable("pname"), GetTable("doline")));
            _allJoins.Add(new cname_doline_StockItem_POPOrderLines(GetTable("cname"), GetTable("doline")));
            _allJoins.Add(new cstwh_doline_StockPerWarehouse_POPOrderLines(GetTable("cstwh"), GetTable("doline")));
            _allJoins.Add(new cware_doline_StockWarehouse_POPOrderLines(GetTable("cware"), GetTable("doline")));
            // dohead and dodoc each lead to doline. The dodoc pair is added twice, on this line
            // and the next, through two different classes.
            _allJoins.Add(new dohead_doline_POPPurchaseOrder_POPOrderLines(GetTable("dohead"), GetTable("doline")));
            _allJoins.Add(new dodoc_doline_POPRequisitionDocument_POPOrderLinesRequisition(GetTable("dodoc"), GetTable("doline")));
            _allJoins.Add(new dodoc_doline_POPUncommittedDocument_POPOrderLinesUncommitted(GetTable("dodoc"), GetTable("doline")));
            _allJoins.Add(new njob_doline_NominalDepartment_POPOrderLines(GetTable("njob"), GetTable("doline")));
            // The second pname-to-doline join, separate from the one a few lines above. Both
            // objects stay in _allJoins.
            _allJoins.Add(new pname_doline_PurchaseAccountOriginalSupplier_POPOrderLinesOriginalSupplier(GetTable("pname"), GetTable("doline")));
            _allJoins.Add(new nproj_doline_NominalProject_POPOrderLines(GetTable("nproj"), GetTable("doline")));
            // First of four nacnt-to-fasset joins. The other three come near the end, each with
            // its own class for the same table pair.
            _allJoins.Add(new nacnt_fasset_OriginalCostAccount_FixedAssetsAssetsOriginalCosts(GetTable("nacnt"), GetTable("fasset")));
            _allJoins.Add(new ncntr_fasslc_NominalCostCentre_FixedAssetsAssetLocations(GetTable("ncntr"), GetTable("fasslc")));
            _allJoins.Add(new nacnt_fasslc_NominalAccount_FixedAssetsAssetLocations(GetTable("nacnt"), GetTable("fasslc")));
            _allJoins.Add(new nacnt_fnoml_IntendedNominalAccount_FixedAssetsNominalTransfers(GetTable("nacnt"), GetTable("fnoml")));
            // First of three nacnt-to-ftran joins; the other two follow near the end with their
            // own classes.
            _allJoins.Add(new nacnt_ftran_OrgDespThisPeriodAccount_FixedAssetsOrgTransactions(GetTable("nacnt"), GetTable("ftran")));
            _allJoins.Add(new njob_hsanal_NominalDepartment_SalesHistories(GetTable("njob"), GetTable("hsanal")));
            _allJoins.Add(new nproj_hsanal_NominalProject_SalesHistories(GetTable("nproj"), GetTable("hsanal")));
            // sname leads to ihead here, and near the end dmsproj and dmcont also lead to ihead.
            _allJoins.Add(new sname_ihead_SalesAccount_SOPHeaders(GetTable("sname"), GetTable("ihead")));
            _allJoins.Add(new njob_itran_NominalDepartment_SOPTransactions(GetTable("njob"), GetTable("itran")));
            _allJoins.Add(new nproj_itran_NominalProject_SOPTransactions(GetTable("nproj"), GetTable("itran")));
            // jcline and cstwh lead to jbline here, adding to the many first tables jbline already
            // has.
            _allJoins.Add(new jcline_jbline_CostingJobDetail_CostingBatchDetails(GetTable("jcline"), GetTable("jbline")));
            _allJoins.Add(new cstwh_jbline_StockPerWarehouse_CostingBatchDetails(GetTable("cstwh"), GetTable("jbline")));
            // jehead, reached from sname, jcntr and jdept above, leads to jeline here.
            _allJoins.Add(new jehead_jeline_CostingEstimateHeader_CostingEstimateDetails(GetTable("jehead"), GetTable("jeline")));
            _allJoins.Add(new cstwh_jwipr_StockPerWarehouse_CostingWorkInProgressItems(GetTable("cstwh"), GetTable("jwipr")));
            _allJoins.Add(new nproj_panal_NominalProject_PurchaseAnalysisSet(GetTable("nproj"), GetTable("panal")));
            // phead is the second table for pname and zxchg here. It then leads to pline and
            // pmatch.
            _allJoins.Add(new pname_phead_PurchaseAccount_PurchasePirHeaders(GetTable("pname"), GetTable("phead")));
            _allJoins.Add(new zxchg_phead_SystemExchangeRate_PurchasePirHeaders(GetTable("zxchg"), GetTable("phead")));
            _allJoins.Add(new phead_pline_PurchasePirHeader_PurchasePirLinesDetails(GetTable("phead"), GetTable("pline")));
            _allJoins.Add(new nproj_pline_NominalProject_PurchasePirLinesDetails(GetTable("nproj"), GetTable("pline")));
            _allJoins.Add(new phead_pmatch_PurchasePirHeader_PurchasePirMatchTables(GetTable("phead"), GetTable("pmatch")));
            // nproj joins to pname, pnoml, sanal, sname and snoml here. These match the njob joins
            // to the same tables much higher up.
            _allJoins.Add(new nproj_pname_NominalProject_PurchaseAccounts(GetTable("nproj"), GetTable("pname")));
            _allJoins.Add(new nproj_pnoml_NominalProject_PurchaseNominalTransfers(GetTable("nproj"), GetTable("pnoml")));
            _allJoins.Add(new nproj_sanal_NominalProject_SalesAnalysisSet(GetTable("nproj"), GetTable("sanal")));
            _allJoins.Add(new nproj_sname_NominalProject_SalesAccounts(GetTable("nproj"), GetTable("sname")));
            _allJoins.Add(new nproj_snoml_NominalProject_SalesNominalTransfers(GetTable("nproj"), GetTable("snoml")));
            // ncntr leads to wdept here, as it led to nacnt near the top and to fasslc above.
            _allJoins.Add(new ncntr_wdept_NominalCostCentre_PayrollDepartments(GetTable("ncntr"), GetTable("wdept")));
            _allJoins.Add(new njob_whtran_NominalDepartment_PayrollTransactionHistories(GetTable("njob"), GetTable("whtran")));
            _allJoins.Add(new nproj_whtran_NominalProject_PayrollTransactionHistories(GetTable("nproj"), GetTable("whtran")));
            // wnoml is the second table for njob, nacnt and nproj, the same trio seen with cnoml
            // above.
            _allJoins.Add(new njob_wnoml_NominalDepartment_PayrollNominalTransfers(GetTable("njob"), GetTable("wnoml")));
            _allJoins.Add(new nacnt_wnoml_IntendedNominalAccount_PayrollNominalTransfers(GetTable("nacnt"), GetTable("wnoml")));
            _allJoins.Add(new nproj_wnoml_NominalProject_PayrollNominalTransfers(GetTable("nproj"), GetTable("wnoml")));
            _allJoins.Add(new njob_wtran_NominalDepartment_PayrollTransactions(GetTable("njob"), GetTable("wtran")));
            _allJoins.Add(new nproj_wtran_NominalProject_PayrollTransactions(GetTable("nproj"), GetTable("wtran")));
            // zpubhist is the second table for wname here and for sname above. It is then the
            // first table for whist and webp60 on the next two lines.
            _allJoins.Add(new wname_zpubhist_PayrollEmployee_SalesCorrespHistories(GetTable("wname"), GetTable("zpubhist")));
            _allJoins.Add(new zpubhist_whist_SalesCorrespHistory_PayrollHistory(GetTable("zpubhist"), GetTable("whist")));
            _allJoins.Add(new zpubhist_webp60_SalesCorrespHistory_PayrollP60History(GetTable("zpubhist"), GetTable("webp60")));
            // jcline to itran is added twice, here and on the next line, through two different
            // classes, giving two separate join objects for one table pair.
            _allJoins.Add(new jcline_itran_CostingJobDetail_SOPTransactions(GetTable("jcline"), GetTable("itran")));
            _allJoins.Add(new jcline_itran_CostingJobDetailPurchaseJobLineId_SOPTransactionsPurchaseJobLineId(GetTable("jcline"), GetTable("itran")));
            // doline leads to pmatch here, the second such link into pmatch after phead.
            _allJoins.Add(new doline_pmatch_POPOrderLine_PurchasePirMatchTables(GetTable("doline"), GetTable("pmatch")));
            // The second and third nacnt-to-ftran joins, this line and the next, each using its
            // own class alongside the one added above.
            _allJoins.Add(new nacnt_ftran_OldNominalAccount_FixedAssetsOldTransactions(GetTable("nacnt"), GetTable("ftran")));
            _allJoins.Add(new nacnt_ftran_NewNominalAccount_FixedAssetsNewTransactions(GetTable("nacnt"), GetTable("ftran")));
            // The last three nacnt-to-fasset joins, this line and the next two. Together with the
            // earlier one, four join objects link these two tables.
            _allJoins.Add(new nacnt_fasset_DepreciationToDateAccount_FixedAssetsAssetsDepreciationToDate(GetTable("nacnt"), GetTable("fasset")));
            _allJoins.Add(new nacnt_fasset_DisposalAdjustmentAccount_FixedAssetsAssetsDisposalAdjustment(GetTable("nacnt"), GetTable("fasset")));
            _allJoins.Add(new nacnt_fasset_DepreciationAccount_FixedAssetsAssetsDepreciation(GetTable("nacnt"), GetTable("fasset")));
            // cgline and crline each lead to ctrack here, completing the set of first tables that
            // join into ctrack.
            _allJoins.Add(new cgline_ctrack_StockGRNLine_StockTrackingOfItems(GetTable("cgline"), GetTable("ctrack")));
            _allJoins.Add(new crline_ctrack_StockRTVLine_StockTrackingOfItems(GetTable("crline"), GetTable("ctrack")));
            // wpnsc, already the first table for wepen, leads to wpnpy here.
            _allJoins.Add(new wpnsc_wpnpy_PayrollPayPensionScheme_PayrollPayPenSchPaymts(GetTable("wpnsc"), GetTable("wpnpy")));
            // wname leads to wenarc, and wenarc leads to weiarc on the next line. wenarc also gets
            // a wprof join two lines later.
            _allJoins.Add(new wname_wenarc_PayrollEmployee_PayrollEeMainArchives(GetTable("wname"), GetTable("wenarc")));
            _allJoins.Add(new wenarc_weiarc_PayrollEeMainArchive_PayrollEeNiArchives(GetTable("wenarc"), GetTable("weiarc")));
            _allJoins.Add(new wgrup_wgarc_PayrollGroup_PayrollGroupArchives(GetTable("wgrup"), GetTable("wgarc")));
            _allJoins.Add(new wprof_wenarc_PayrollProfile_PayrollEeMainArchives(GetTable("wprof"), GetTable("wenarc")));
            // The second cname-to-cstruc join, separate from the one added in the c-table block
            // above.
            _allJoins.Add(new cname_cstruc_Assembly_BOMAssembly(GetTable("cname"), GetTable("cstruc")));
            _allJoins.Add(new cstwh_chead_StockPerWarehouse_BOMWorkOrders(GetTable("cstwh"), GetTable("chead")));
            // This line and the one three lines below each join cname to cline with a different
            // class, so two join objects link these tables.
            _allJoins.Add(new cname_cline_StockItemAssembly_BOMWOrderLines(GetTable("cname"), GetTable("cline")));
            _allJoins.Add(new cware_cstruc_StockWarehouse_BOMAssemblyComponents(GetTable("cware"), GetTable("cstruc")));
            _allJoins.Add(new cware_chead_StockWarehouse_BOMWorkOrders(GetTable("cware"), GetTable("chead")));
            _allJoins.Add(new cname_cline_StockItemComp_BOMWOrderLinesComp(GetTable("cname"), GetTable("cline")));
            // Start of the dm-table joins. dmcomp leads to sname and pname here and to dmcont and
            // dmaddr below.
            _allJoins.Add(new dmcomp_sname_CRMCompany_SalesAccount(GetTable("dmcomp"), GetTable("sname")));
            _allJoins.Add(new dmcomp_pname_CRMCompany_PurchaseAccounts(GetTable("dmcomp"), GetTable("pname")));
            _allJoins.Add(new dmcomp_dmcont_CRMCompany_CRMContacts(GetTable("dmcomp"), GetTable("dmcont")));
            // dmcont leads to dmsproj, dmactcont, dmnotes, dmcontgrp, dmcontprps and dmhewpr
            // across the next lines. It is also the second table for dmcomp, dmaddr, dmdept and
            // dmjobt.
            _allJoins.Add(new dmcont_dmsproj_CRMContact_CRMSalesProjects(GetTable("dmcont"), GetTable("dmsproj")));
            _allJoins.Add(new dmactiv_dmactcont_CRMActivity_CRMContactActivities(GetTable("dmactiv"), GetTable("dmactcont")));
            _allJoins.Add(new dmcont_dmactcont_CRMContact_CRMContactActivities(GetTable("dmcont"), GetTable("dmactcont")));
            // dmactiv is the second table for dmacttype and dmactres here and for dmsproj near the
            // end. It is the first table for dmactcont above.
            _allJoins.Add(new dmacttype_dmactiv_CRMActivityType_CRMActivities(GetTable("dmacttype"), GetTable("dmactiv")));
            _allJoins.Add(new dmactres_dmactiv_CRMActivityResult_CRMActivities(GetTable("dmactres"), GetTable("dmactiv")));
            _allJoins.Add(new dmcomp_dmaddr_CRMCompany_CRMContactAddresses(GetTable("dmcomp"), GetTable("dmaddr")));
            // dmaddr, reached from dmcomp on the line above, leads to dmcont. This gives a second
            // path from dmcomp to dmcont next to the direct join.
            _allJoins.Add(new dmaddr_dmcont_CRMContactAddress_CRMContacts(GetTable("dmaddr"), GetTable("dmcont")));
            _allJoins.Add(new dmcont_dmnotes_CRMContact_CRMNotes(GetTable("dmcont"), GetTable("dmnotes")));
            _allJoins.Add(new dmsproj_dmnotes_CRMSalesProject_CRMNotes(GetTable("dmsproj"), GetTable("dmnotes")));
            // dmcontgrp is the second table for both dmgroup and dmcont on these two lines.
            _allJoins.Add(new dmgroup_dmcontgrp_CRMGroup_CRMContactGroupLinks(GetTable("dmgroup"), GetTable("dmcontgrp")));
            _allJoins.Add(new dmcont_dmcontgrp_CRMContact_CRMContactGroupLinks(GetTable("dmcont"), GetTable("dmcontgrp")));
            _allJoins.Add(new dmcont_dmcontprps_CRMContact_CRMContactProcessingPurposes(GetTable("dmcont"), GetTable("dmcontprps")));
            _allJoins.Add(new dmdept_dmcont_CRMDepartment_CRMContacts(GetTable("dmdept"), GetTable("dmcont")));
            _allJoins.Add(new dmcont_dmhewpr_CRMContacts_CRMContactWorkingPattern(GetTable("dmcont"), GetTable("dmhewpr")));
            // dmcomp is the second table for dmindcat here, and for dmothcat and dmreff a few
            // lines down.
            _allJoins.Add(new dmindcat_dmcomp_CRMIndustryCategory_CRMCompanies(GetTable("dmindcat"), GetTable("dmcomp")));
            _allJoins.Add(new dmjobt_dmcont_CRMJobTitle_CRMContacts(GetTable("dmjobt"), GetTable("dmcont")));
            _allJoins.Add(new dmothcat_dmcomp_CRMCompanyCategory_CRMCompanies(GetTable("dmothcat"), GetTable("dmcomp")));
            _allJoins.Add(new dmreff_dmcomp_CRMReferralMethod_CRMCompanies(GetTable("dmreff"), GetTable("dmcomp")));
            // dmcontprps is the second table for dmspeccnd here and for dmprocprps two lines down,
            // in addition to dmcont above.
            _allJoins.Add(new dmspeccnd_dmcontprps_CRMGDPRSpecialCondition_CRMContactProcessingPurposes(GetTable("dmspeccnd"), GetTable("dmcontprps")));
            // dmsproj is the second table for dmsreason here and for dmsstage and dmstype below.
            // It then leads to ihead and dmactiv.
            _allJoins.Add(new dmsreason_dmsproj_CRMSalesOppResultReason_CRMSalesProjects(GetTable("dmsreason"), GetTable("dmsproj")));
            _allJoins.Add(new dmprocprps_dmcontprps_CRMGDPRProcessingPurpose_CRMContactProcessingPurposes(GetTable("dmprocprps"), GetTable("dmcontprps")));
            _allJoins.Add(new dmtemplate_dmnotes_CRMMailMergeTemplate_CRMNotes(GetTable("dmtemplate"), GetTable("dmnotes")));
            _allJoins.Add(new dmsstage_dmsproj_CRMSalesStage_CRMSalesProjects(GetTable("dmsstage"), GetTable("dmsproj")));
            _allJoins.Add(new dmstype_dmsproj_CRMSalesType_CRMSalesProjects(GetTable("dmstype"), GetTable("dmsproj")));
            // dmsproj leads to ihead. This links the dm tables to ihead, which was already joined
            // from sname and cware.
            _allJoins.Add(new dmsproj_ihead_CRMSalesProject_SOPHeaders(GetTable("dmsproj"), GetTable("ihead")));
            _allJoins.Add(new dmsproj_dmactiv_CRMSalesProject_CRMActivities(GetTable("dmsproj"), GetTable("dmactiv")));
            // This is the last addition. Until the method returns, _allJoins holds only part of
            // these joins, so code that reads the collection should run after SetAllJoins
            // completes.
            _allJoins.Add(new dmcont_ihead_CRMContact_SOPHeaders(GetTable("dmcont"), GetTable("ihead")));
        }
        #endregion METHODS
    }
}
