// Written for this build: the join field classes that the joins of this folder create and no file of the
// first commit holds, in the pattern of the existing join fields. Each names the parent and child columns
// of one matching pair. Where the ORM models (part 028) show the link, the pair is taken from them; the
// others pair the parent table's key column (as the existing join fields of that parent name it) with the
// child column that carries it, matched by the column names and captions, and are unconfirmed.
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
    /// <summary>
    /// Parent column ae_acnt is matched to child column at_acnt. The classes ending 1 to 4 under
    /// this name pair four aentry columns with their atran namesakes: acnt, cntr, cbtype and entry.
    /// </summary>
    public class aentry_atran_CashbookEntry_CashbookTransactionsLines1 : IDataDictionaryJoinField
    {
        /// <summary>
        /// These members are explicit interface implementations, so they can be read only through
        /// an IDataDictionaryJoinField reference and never through the class type. ChildJoinType is
        /// Field in every class of this file.
        /// </summary>
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        /// <summary>
        /// The at_ prefix marks child columns of both atran and arline here; arhead_arline and
        /// apname_arline also use it. The prefix alone therefore does not tell which table a name
        /// belongs to.
        /// </summary>
        string IDataDictionaryJoinField.ChildValue => "at_acnt";
        /// <summary>
        /// ParentJoinType is Field here, so ParentValue is read as a column of the parent row. It
        /// is not a fixed value.
        /// </summary>
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        /// <summary>
        /// The ae_ prefix appears on aentry parent columns and also on arhead columns, as in
        /// arhead_arline and nacnt_arhead. A maintainer should check the table as well as the name.
        /// </summary>
        string IDataDictionaryJoinField.ParentValue => "ae_acnt";
    }

    /// <summary>
    /// This is the second aentry to atran pair: ae_cntr is matched to at_cntr. It sits alongside
    /// the acnt pair in the class ending 1.
    /// </summary>
    public class aentry_atran_CashbookEntry_CashbookTransactionsLines2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_cntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ae_cntr";
    }

    /// <summary>
    /// The third aentry to atran pair matches ae_cbtype to at_cbtype. Only this set of classes in
    /// the file uses the cbtype columns.
    /// </summary>
    public class aentry_atran_CashbookEntry_CashbookTransactionsLines3 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_cbtype";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ae_cbtype";
    }

    /// <summary>
    /// The fourth aentry to atran pair matches ae_entry to at_entry. The same ae_entry column is
    /// also the parent side of aentry_pdealloct and aentry_sdealloct.
    /// </summary>
    public class aentry_atran_CashbookEntry_CashbookTransactionsLines4 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_entry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ae_entry";
    }

    /// <summary>
    /// This join has a single pair, so pdealloct rows are matched to aentry on the entry value
    /// alone. ptran_pdealloct pairs the same pg_entry column with pt_entry.
    /// </summary>
    public class aentry_pdealloct_CashbookEntryPurchaseRectify_PurchaseRectfdAllocTrans1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pg_entry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ae_entry";
    }

    /// <summary>
    /// This mirrors the purchase class above for sales: sg_entry is matched to ae_entry. sg_entry
    /// is also paired with st_entry in stran_sdealloct.
    /// </summary>
    public class aentry_sdealloct_CashbookEntrySalesRectify_SalesRectfdAllocTrans1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sg_entry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ae_entry";
    }

    /// <summary>
    /// The apname key an_atpycd is matched to at_atpycd in arline. apname_atran uses exactly the
    /// same two column names, because arline and atran share the at_ prefix.
    /// </summary>
    public class apname_arline_CashbookPayeeName_CashbookRecurringTrans1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_atpycd";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "an_atpycd";
    }

    /// <summary>
    /// This is the same an_atpycd to at_atpycd pair as the arline class above, here read against
    /// atran. It is a single-pair join.
    /// </summary>
    public class apname_atran_CashbookPayeeName_CashbookTransactionsLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_atpycd";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "an_atpycd";
    }

    /// <summary>
    /// arhead is matched to arline on the account column only, ae_acnt to at_acnt. Unlike
    /// aentry_atran, it has no cntr, cbtype or entry pairs.
    /// </summary>
    public class arhead_arline_CashbookRecurringEntry_CashbookRecurringTrans1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_acnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ae_acnt";
    }

    /// <summary>
    /// ay_entry is the atype column used as parent in both atype joins. Here it is matched to the
    /// aentry column ae_entry.
    /// </summary>
    public class atype_aentry_CashbookType_CashbookEntries1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ae_entry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ay_entry";
    }

    /// <summary>
    /// The same ay_entry parent column is matched to at_entry in atran. atran rows can therefore
    /// reach atype directly, without passing through aentry.
    /// </summary>
    public class atype_atran_CashbookType_CashbookTransactionsLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_entry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ay_entry";
    }

    /// <summary>
    /// cc_ref is the parent column of both ccarr joins. Its child ch_ref is itself the parent
    /// column that cghead_cgline uses.
    /// </summary>
    public class ccarr_cghead_Carrier_StockGRNHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ch_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cc_ref";
    }

    /// <summary>
    /// Carrier key cc_ref is matched to rh_ref. rh_ref is in turn the parent of crhead_crline, so
    /// carrier, RTV header and RTV lines chain on these columns.
    /// </summary>
    public class ccarr_crhead_Carrier_StockRTVHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "rh_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cc_ref";
    }

    /// <summary>
    /// The ccatg key cg_code is matched to the stock item column cn_catag. It is a single-pair
    /// join.
    /// </summary>
    public class ccatg_cname_StockCategory_StockItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cn_catag";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cg_code";
    }

    /// <summary>
    /// cf_code is the cfact column paired here with cn_barcode. The same cf_code is also the child
    /// side of ctakepr_cfact.
    /// </summary>
    public class cfact_cname_StockProfile_StockItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cn_barcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cf_code";
    }

    /// <summary>
    /// ch_ref is matched to ci_chref. ci_chref is the cgline column that the cgline_cbatch,
    /// cgline_cmatch and cgline_ctran classes use on their parent side.
    /// </summary>
    public class cghead_cgline_Grn_StockGRNLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ci_chref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ch_ref";
    }

    /// <summary>
    /// This is the first of two cgline to cbatch pairs, ci_chref to cb_chref. The class ending 2
    /// adds the line number pair.
    /// </summary>
    public class cgline_cbatch_StockGRNLine_StockBatchNumbers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cb_chref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ci_chref";
    }

    /// <summary>
    /// The second pair matches ci_line to cb_cgline. Together with ci_chref it picks out one cgline
    /// row rather than every line of the same header.
    /// </summary>
    public class cgline_cbatch_StockGRNLine_StockBatchNumbers2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cb_cgline";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ci_line";
    }

    /// <summary>
    /// This is the first of two cgline to cmatch pairs, ci_chref to cm_chref. It has the same shape
    /// as the cbatch pair above.
    /// </summary>
    public class cgline_cmatch_StockGRNLine_StockGRNLinesMatched1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cm_chref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ci_chref";
    }

    /// <summary>
    /// ci_line is matched to cm_ciline. cmatch is also the child of doline_cmatch, through cm_dcref
    /// and cm_dcline.
    /// </summary>
    public class cgline_cmatch_StockGRNLine_StockGRNLinesMatched2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cm_ciline";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ci_line";
    }

    /// <summary>
    /// Only one pair links cgline to crline: the cgline column ci_chref is matched to ri_cgline.
    /// </summary>
    public class cgline_crline_StockGRNLine_StockRTVLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ri_cgline";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ci_chref";
    }

    /// <summary>
    /// This is the first of two cgline to ctran pairs: ci_chref is matched to ct_grnref.
    /// </summary>
    public class cgline_ctran_StockGRNLine_StockTransaction1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ct_grnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ci_chref";
    }

    /// <summary>
    /// ci_line is matched to ct_lineno. With the pair ending 1, it ties a ctran row to one cgline
    /// line.
    /// </summary>
    public class cgline_ctran_StockGRNLine_StockTransaction2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ct_lineno";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ci_line";
    }

    /// <summary>
    /// cx_ref is the chead column used as parent here and as child in cname_chead. Note that cx_
    /// also prefixes cnoml columns such as cx_nacnt and cx_job.
    /// </summary>
    public class chead_cline_WorksOrder_BOMWOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cy_cxref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cx_ref";
    }

    /// <summary>
    /// This is the first of two clist to cdetl pairs, cl_code to cd_code. The class ending 2 adds
    /// the currency column.
    /// </summary>
    public class clist_cdetl_StockPriceList_StockPriceDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cd_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cl_code";
    }

    /// <summary>
    /// cl_curr is matched to cd_curr. cl_curr is also the child column of zxchg_clist, paired there
    /// with xc_curr.
    /// </summary>
    public class clist_cdetl_StockPriceList_StockPriceDetails2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cd_curr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cl_curr";
    }

    /// <summary>
    /// The clndcg key clg_code is matched to clc_code in clndct. It is a single-pair join.
    /// </summary>
    public class clndcg_clndct_StockLandedCostGroup_StockLandedCostTypes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "clc_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "clg_code";
    }

    /// <summary>
    /// Both sides name the column id, so the match is on row ids. The same id-to-id form appears in
    /// clndct_ctxtra, ctran_ctxtra, jcline_dmline, jcline_doline and the plook classes.
    /// </summary>
    public class clndct_cnxtra_StockLandedCostType_StockNameExtras1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// Like the class ending 1, this class returns id for both the parent and the child value, each
    /// as a Field.
    /// </summary>
    public class clndct_cnxtra_StockLandedCostType_StockNameExtras2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// id is matched to id between clndct and ctxtra. ctran_ctxtra uses the same form for the
    /// ctxtra child.
    /// </summary>
    public class clndct_ctxtra_StockLandedCostType_StockTransactionExtras1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// This returns the same id-to-id values as the class ending 1 for this pair of tables.
    /// </summary>
    public class clndct_ctxtra_StockLandedCostType_StockTransactionExtras2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// cn_ref is the parent column of every cname_ class in this file. Here it is matched to
    /// cb_cnref in cbatch.
    /// </summary>
    public class cname_cbatch_StockItem_StockBatchNumbers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cb_cnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to cd_ref. cdetl is also reached from clist, through cd_code and cd_curr.
    /// </summary>
    public class cname_cdetl_StockItem_StockPriceDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cd_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// The child column here is ci_chref, the same cgline column that cghead_cgline pairs with
    /// ch_ref.
    /// </summary>
    public class cname_cgline_StockItem_StockGRNLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ci_chref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to cx_ref in chead. The same cx_ref is then the parent of chead_cline,
    /// which links through to cy_cxref.
    /// </summary>
    public class cname_chead_Assembly_BOMWorkOrders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cx_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to cj_ref. cstwh_chval uses cj_ref as well, paired there with cs_ref.
    /// </summary>
    public class cname_chval_StockItem_StockHistoricalStocks1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cj_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// The stock item key cn_ref is matched to cnx_ref in cnxtra. cnxtra is also a child of clndct,
    /// through id.
    /// </summary>
    public class cname_cnxtra_StockItem_StockNameExtras1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cnx_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to the crline column ri_cgref. This is a single-pair join.
    /// </summary>
    public class cname_crline_StockItem_StockRTVLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ri_cgref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to ce_chref in cserno. No other class in this file uses a ce_ column.
    /// </summary>
    public class cname_cserno_StockItem_StockSerialNumbers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ce_chref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to cz_cnref. The same csplit table is joined to cware through cz_cwref.
    /// </summary>
    public class cname_csplit_StockItem_StockBatchSplits1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cz_cnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to cv_coref. That child column is shared by both cname_cstruc classes.
    /// </summary>
    public class cname_cstruc_Assembly_BOMAssembly1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cv_coref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// This uses the same cn_ref and cv_coref pair as cname_cstruc_Assembly_BOMAssembly1. The two
    /// classes carry different names.
    /// </summary>
    public class cname_cstruc_Component_BOMAssemblyComponents1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cv_coref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to cs_ref. cs_ref is the parent column that every cstwh_ class here starts
    /// from.
    /// </summary>
    public class cname_cstwh_StockItem_StockPerWarehouses1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cs_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to ck_cnref. cstwh_ctrack also uses ck_cnref on its child side.
    /// </summary>
    public class cname_ctrack_StockItem_StockTrackingOfItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ck_cnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// The stock item key cn_ref is matched to the ctran column ct_ref. This is a single-pair join.
    /// </summary>
    public class cname_ctran_StockItem_StockTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ct_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to do_cmprefd. The do_ prefix marks columns of both doline and dmline in
    /// this file.
    /// </summary>
    public class cname_doline_StockItem_POPOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "do_cmprefd";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to sa_trref. The sa_ prefix is shared by hsanal and sanal columns, as in
    /// the two sname_ classes that use sa_account.
    /// </summary>
    public class cname_hsanal_Product_SalesHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_trref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to it_stock. The it_ prefix covers both ialloc and itran columns, so
    /// cname_itran names the same child column.
    /// </summary>
    public class cname_ialloc_StockItem_SOPAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_stock";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// This is the same cn_ref to it_stock pair as the ialloc class above, here against itran.
    /// </summary>
    public class cname_itran_StockItem_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_stock";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to jb_stref. cstwh_jbline and wname_jbline also pair jb_stref, with cs_ref
    /// and wn_ref respectively.
    /// </summary>
    public class cname_jbline_StockItem_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_stref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to jd_stref. The jd_ prefix is also used by the jcline parent columns and
    /// the jeline child columns of the jcline_ and jehead_ classes.
    /// </summary>
    public class cname_jeline_StockItem_CostingEstimateDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jd_stref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to jw_stref. cstwh_jwipr repeats this child column with cs_ref as parent.
    /// </summary>
    public class cname_jwipr_StockItem_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_stref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// The stock item key cn_ref is matched to pl_cnref in pline. This is a single-pair join.
    /// </summary>
    public class cname_pline_StockItem_PurchasePirLinesDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_cnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// cn_ref is matched to sa_product in sanal, whereas the hsanal join above uses sa_trref.
    /// </summary>
    public class cname_sanal_Product_SalesAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_product";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cn_ref";
    }

    /// <summary>
    /// rh_ref is matched to ri_rhref. This completes the carrier to crhead to crline chain that
    /// starts from ccarr_crhead.
    /// </summary>
    public class crhead_crline_Rtv_StockRTVLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ri_rhref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "rh_ref";
    }

    /// <summary>
    /// This is the first of two cstwh to cgline pairs, cs_ref to ci_cnref. The class ending 2 adds
    /// the lc columns.
    /// </summary>
    public class cstwh_cgline_StockPerWarehouse_StockGRNLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ci_cnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_ref";
    }

    /// <summary>
    /// cs_lc is matched to ci_lc. This is the only use of the lc columns in this file.
    /// </summary>
    public class cstwh_cgline_StockPerWarehouse_StockGRNLines2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ci_lc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_lc";
    }

    /// <summary>
    /// This is the first of two cstwh to chval pairs, cs_ref to cj_ref. The class ending 2 adds the
    /// location pair.
    /// </summary>
    public class cstwh_chval_StockPerWarehouse_StockHistoricalStocks1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cj_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_ref";
    }

    /// <summary>
    /// cs_whar is matched to cj_loc. cware_chval pairs cj_loc with cw_code instead.
    /// </summary>
    public class cstwh_chval_StockPerWarehouse_StockHistoricalStocks2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cj_loc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_whar";
    }

    /// <summary>
    /// This is the first of two cstwh to ctrack pairs, cs_ref to ck_cnref.
    /// </summary>
    public class cstwh_ctrack_StockPerWarehouse_StockTrackingOfItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ck_cnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_ref";
    }

    /// <summary>
    /// cs_whar is matched to ck_cwref. With the pair ending 1, a ctrack row is tied to one item at
    /// one warehouse.
    /// </summary>
    public class cstwh_ctrack_StockPerWarehouse_StockTrackingOfItems2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ck_cwref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_whar";
    }

    /// <summary>
    /// This is the first of two cstwh to dmline pairs, cs_ref to do_cnref.
    /// </summary>
    public class cstwh_dmline_StockPerWarehouse_POPModelOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "do_cnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_ref";
    }

    /// <summary>
    /// cs_whar is matched to do_cwcode. cstwh_doline uses the same two do_ column names against
    /// doline.
    /// </summary>
    public class cstwh_dmline_StockPerWarehouse_POPModelOrderLines2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "do_cwcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_whar";
    }

    /// <summary>
    /// This is the first of two cstwh to doline pairs. Its columns match the dmline pair ending 1
    /// exactly.
    /// </summary>
    public class cstwh_doline_StockPerWarehouse_POPOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "do_cnref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_ref";
    }

    /// <summary>
    /// cs_whar is matched to do_cwcode, in the same way as the dmline class ending 2.
    /// </summary>
    public class cstwh_doline_StockPerWarehouse_POPOrderLines2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "do_cwcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_whar";
    }

    /// <summary>
    /// This is the first of two cstwh to jbline pairs, cs_ref to jb_stref.
    /// </summary>
    public class cstwh_jbline_StockPerWarehouse_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_stref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_ref";
    }

    /// <summary>
    /// cs_whar is matched to jb_stwh. It completes the item-and-warehouse match for jbline.
    /// </summary>
    public class cstwh_jbline_StockPerWarehouse_CostingBatchDetails2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_stwh";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_whar";
    }

    /// <summary>
    /// This is the first of two cstwh to jwipr pairs, cs_ref to jw_stref.
    /// </summary>
    public class cstwh_jwipr_StockPerWarehouse_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_stref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_ref";
    }

    /// <summary>
    /// cs_whar is matched to jw_stwh. cware_jwipr uses jw_stwh too, paired with cw_code.
    /// </summary>
    public class cstwh_jwipr_StockPerWarehouse_CostingWorkInProgressItems2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_stwh";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cs_whar";
    }

    /// <summary>
    /// The ctakepr key ctk_code is matched to cf_code. That makes cfact the child here, while it is
    /// the parent in cfact_cname.
    /// </summary>
    public class ctakepr_cfact_StocktakeProfile_StockProfiles1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cf_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ctk_code";
    }

    /// <summary>
    /// ctk_code is matched to cp_takepr in cparm. This is a single-pair join.
    /// </summary>
    public class ctakepr_cparm_StocktakeProfile_StockParameter1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cp_takepr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ctk_code";
    }

    /// <summary>
    /// The ctran row id is matched to ck_ctranid. This is a row-level link rather than a match on
    /// code columns.
    /// </summary>
    public class ctran_ctrack_StockTransaction_StockTrackingOfItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ck_ctranid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// The ctran id is matched to the ctxtra id.
    /// </summary>
    public class ctran_ctxtra_StockTransaction_StockTransactionExtras1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// This returns the same id-to-id values as the class ending 1 for ctran and ctxtra.
    /// </summary>
    public class ctran_ctxtra_StockTransaction_StockTransactionExtras2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// cw_code is the parent column of every cware_ class in this file. Here it is matched to
    /// ci_bkware.
    /// </summary>
    public class cware_cgline_StockWarehouse_StockGRNLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ci_bkware";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to cj_loc. This is the same child column that cstwh_chval pairs with
    /// cs_whar.
    /// </summary>
    public class cware_chval_Warehouse_StockHistoricalStocks1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cj_loc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to ri_retware in crline. This is a single-pair join.
    /// </summary>
    public class cware_crline_WarehouseReturnedFrom_StockRTVLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ri_retware";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to cz_cwref. This is the warehouse counterpart of cname_csplit, which
    /// uses cz_cnref.
    /// </summary>
    public class cware_csplit_Warehouse_StockBatchSplits1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cz_cwref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// The warehouse key cw_code is matched to the ctrack column ck_jccode.
    /// </summary>
    public class cware_ctrack_Warehouse_StockTrackingOfItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ck_jccode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to the ctran column ct_jccode.
    /// </summary>
    public class cware_ctran_Warehouse_StockTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ct_jccode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to it_cwcode. cware_itran uses the same child name against itran.
    /// </summary>
    public class cware_ialloc_Warehouse_SOPAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_cwcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to the ihead column ih_loc. This is a single-pair join.
    /// </summary>
    public class cware_ihead_Warehouse_SOPHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ih_loc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// This is the same cw_code to it_cwcode pair as the ialloc class above, read against itran.
    /// </summary>
    public class cware_itran_LineWarehouse_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_cwcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to jb_ccode. jccode_jbline pairs the same jb_ccode column with ja_ccode.
    /// </summary>
    public class cware_jbline_StockWarehouse_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_ccode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to jw_stwh. The item side of that table is reached through jw_stref in
    /// other classes.
    /// </summary>
    public class cware_jwipr_StockWarehouse_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_stwh";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// cw_code is matched to sn_pstcode. slook_sname pairs the same sn_pstcode column with lk_code.
    /// </summary>
    public class cware_sname_DateWarehouse_SalesAccounts1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sn_pstcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "cw_code";
    }

    /// <summary>
    /// The dm tables use unprefixed column names. Here activid on dmactiv is matched to activid on
    /// dmactcont.
    /// </summary>
    public class dmactiv_dmactcont_CRMActivity_CRMContactActivities1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "activid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "activid";
    }

    /// <summary>
    /// code on dmactres is matched to result on dmactiv.
    /// </summary>
    public class dmactres_dmactiv_CRMActivityResult_CRMActivities1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "result";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "code";
    }

    /// <summary>
    /// code on dmacttype is matched to activtype on dmactiv. It has the same parent column name as
    /// dmactres_dmactiv.
    /// </summary>
    public class dmacttype_dmactiv_CRMActivityType_CRMActivities1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "activtype";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "code";
    }

    /// <summary>
    /// contid is matched to contid. With dmactiv_dmactcont, this gives dmactcont a link to both
    /// dmactiv and dmcont.
    /// </summary>
    public class dmcont_dmactcont_CRMContact_CRMContactActivities1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "contid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "contid";
    }

    /// <summary>
    /// This is the first of two doline to cmatch pairs, do_dcref to cm_dcref.
    /// </summary>
    public class doline_cmatch_POPOrderLine_StockGRNLinesMatchedPOrds1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cm_dcref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "do_dcref";
    }

    /// <summary>
    /// do_dcline is matched to cm_dcline. cmatch also has the cgline pairs on cm_chref and
    /// cm_ciline.
    /// </summary>
    public class doline_cmatch_POPOrderLine_StockGRNLinesMatchedPOrds2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cm_dcline";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "do_dcline";
    }

    /// <summary>
    /// This is the first of three doline to pline pairs, do_account to pl_account. The others add
    /// dcref and the line pair.
    /// </summary>
    public class doline_pline_POPOrderLine_PurchasePirLinesDetail1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "do_account";
    }

    /// <summary>
    /// do_dcref is matched to pl_dcref. This is the second of the three doline to pline pairs.
    /// </summary>
    public class doline_pline_POPOrderLine_PurchasePirLinesDetail2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_dcref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "do_dcref";
    }

    /// <summary>
    /// do_dcline is matched to pl_line, so the child column name differs from the parent's dcline.
    /// </summary>
    public class doline_pline_POPOrderLine_PurchasePirLinesDetail3 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_line";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "do_dcline";
    }

    /// <summary>
    /// hb_ref is matched to wi_ref. wname_wesspt pairs the same wi_ref column with wn_ref.
    /// </summary>
    public class habtrn_wesspt_PersonnelAbsenceRecord_PayrollSspEmpDailyDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wi_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "hb_ref";
    }

    /// <summary>
    /// hd_code is matched to hp_code. hdttrn is also a child of wname through hp_ref and of wparm
    /// through hp_group.
    /// </summary>
    public class hdiscp_hdttrn_Discipline_PersonnelDisciplineRecords1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hp_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "hd_code";
    }

    /// <summary>
    /// he_code is matched to hr_ethnico in hname. This is a single-pair join.
    /// </summary>
    public class hethnc_hname_EthnicOrigin_PersonnelEmployees1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hr_ethnico";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "he_code";
    }

    /// <summary>
    /// hz_code is matched to hj_jcode. hjhtrn is also joined from wdept, wname and wparm.
    /// </summary>
    public class hjobs_hjhtrn_PersonnelJobsFile_PersonnelJobDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hj_jcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "hz_code";
    }

    /// <summary>
    /// hy_code is matched to hr_marital in hname. It has the same shape as hethnc_hname.
    /// </summary>
    public class hmarrd_hname_MaritalStatus_PersonnelEmployees1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hr_marital";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "hy_code";
    }

    /// <summary>
    /// hr_ref is matched to wn_ref. wn_ref is the child here and the parent of every wname_ class
    /// in this file.
    /// </summary>
    public class hname_wname_Employee_PayrollEmployee1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wn_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "hr_ref";
    }

    /// <summary>
    /// ht_code is matched to hn_code. htrtrn is also a child of wname through hn_ref and of wparm
    /// through hn_group.
    /// </summary>
    public class htrain_htrtrn_Training_PersonnelTrainingRecords1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hn_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ht_code";
    }

    /// <summary>
    /// hc_code is the hwkpat column used as parent by both hwkpat classes. Here it is matched to
    /// hw_code.
    /// </summary>
    public class hwkpat_hewpr_Pattern_PersonnelEmployeePatterns1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hw_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "hc_code";
    }

    /// <summary>
    /// hc_code is matched to hx_code in hwpatd.
    /// </summary>
    public class hwkpat_hwpatd_Pattern_PersonnelPatternDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hx_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "hc_code";
    }

    /// <summary>
    /// ih_account is matched to ck_account. ihead_ialloc uses the same ih_account parent.
    /// </summary>
    public class ihead_ctrack_SOrderPDocument_StockTrackingOfItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ck_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ih_account";
    }

    /// <summary>
    /// ih_account is matched to it_account. sname_ialloc pairs it_account with sn_account as well.
    /// </summary>
    public class ihead_ialloc_SOPHeader_SOPAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ih_account";
    }

    /// <summary>
    /// ih_doc is matched to it_doc, linking an itran row to its ihead document.
    /// </summary>
    public class ihead_itran_SOPHeader_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_doc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ih_doc";
    }

    /// <summary>
    /// The iwxhead row id is matched to iu_parent in iwxtran.
    /// </summary>
    public class iwxhead_iwxtran_PegasusWebXchangeMobileOrderHeader_PegasusWebXchangeMobileOrderDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "iu_parent";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// jg_batch is matched to jb_batch. This is a single-pair join.
    /// </summary>
    public class jbhead_jbline_CostingBatchHeader_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_batch";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jg_batch";
    }

    /// <summary>
    /// ja_ccode is the jccode column that is parent of both jccode classes. Here it is matched to
    /// jb_ccode.
    /// </summary>
    public class jccode_jbline_CostingCostCode_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_ccode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ja_ccode";
    }

    /// <summary>
    /// ja_ccode is matched to jr_ccode. The jr_ prefix is also used by jphead_jpline, through
    /// jr_profile.
    /// </summary>
    public class jccode_jpline_CostingCostCode_CostingFrameworkDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jr_ccode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ja_ccode";
    }

    /// <summary>
    /// This is the first of two jccost to jwipr pairs, jo_ccode to jw_ccode.
    /// </summary>
    public class jccost_jwipr_CostingCostCodeRate_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_ccode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jo_ccode";
    }

    /// <summary>
    /// jo_rate is matched to jw_rate, so the match needs both the code and the rate.
    /// </summary>
    public class jccost_jwipr_CostingCostCodeRate_CostingWorkInProgressItems2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_rate";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jo_rate";
    }

    /// <summary>
    /// This is the first of two jchead to jwipr pairs, jh_cstdoc to jw_cstdoc.
    /// </summary>
    public class jchead_jwipr_CostingJobHeader_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_cstdoc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jh_cstdoc";
    }

    /// <summary>
    /// jh_phase is matched to jw_phase, narrowing the match to one phase of the document.
    /// </summary>
    public class jchead_jwipr_CostingJobHeader_CostingWorkInProgressItems2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_phase";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jh_phase";
    }

    /// <summary>
    /// This is the first of two jchead to pline pairs, jh_cstdoc to pl_jcstdoc.
    /// </summary>
    public class jchead_pline_CostingJobHeader_PurchasePirLinesDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_jcstdoc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jh_cstdoc";
    }

    /// <summary>
    /// jh_phase is matched to pl_jphase. The jh_ prefix is also used by the jehead parent columns
    /// below.
    /// </summary>
    public class jchead_pline_CostingJobHeader_PurchasePirLinesDetails2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_jphase";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jh_phase";
    }

    /// <summary>
    /// The jcline id is matched to the dmline id.
    /// </summary>
    public class jcline_dmline_CostingJobDetail_POPModelOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// The jcline id is matched to the doline id. It has the same form as the dmline class above.
    /// </summary>
    public class jcline_doline_CostingJobDetail_POPOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// This is the first of three jcline to jbline pairs, jd_cstdoc to jb_cstdoc.
    /// </summary>
    public class jcline_jbline_CostingJobDetail_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_cstdoc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jd_cstdoc";
    }

    /// <summary>
    /// jd_phase is matched to jb_phase. This is the second of the three jcline to jbline pairs.
    /// </summary>
    public class jcline_jbline_CostingJobDetail_CostingBatchDetails2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_phase";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jd_phase";
    }

    /// <summary>
    /// jd_line is matched to jb_line. Together with the cstdoc and phase pairs, it selects one
    /// jcline line.
    /// </summary>
    public class jcline_jbline_CostingJobDetail_CostingBatchDetails3 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_line";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jd_line";
    }

    /// <summary>
    /// The jcline row id is matched to jw_jclinid. This is a row-level link.
    /// </summary>
    public class jcline_jwipr_CostingJobDetail_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_jclinid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// The jcline row id is matched to pl_jlineid. It has the same form as the jwipr class above.
    /// </summary>
    public class jcline_pline_CostingJobDetail_PurchasePirLinesDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_jlineid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// jc_cntract is matched to jh_cntract. This is a single-pair join.
    /// </summary>
    public class jcntr_jchead_Contract_CostingJobHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jh_cntract";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jc_cntract";
    }

    /// <summary>
    /// This is the first of two jehead to jeline pairs, jh_phase to jd_phase.
    /// </summary>
    public class jehead_jeline_CostingEstimateHeader_CostingEstimateDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jd_phase";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jh_phase";
    }

    /// <summary>
    /// jh_estdoc is matched to jd_estdoc. jeline columns share the jd_ prefix with jcline.
    /// </summary>
    public class jehead_jeline_CostingEstimateHeader_CostingEstimateDetails2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jd_estdoc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jh_estdoc";
    }

    /// <summary>
    /// jf_profile is matched to jr_profile in jpline.
    /// </summary>
    public class jphead_jpline_CostingFramework_CostingFrameworkDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jr_profile";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "jf_profile";
    }

    /// <summary>
    /// js_subcnt is the jscon column used as parent by all three jscon classes. Here it is matched
    /// to jb_subcnt.
    /// </summary>
    public class jscon_jbline_Subcontractor_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_subcnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "js_subcnt";
    }

    /// <summary>
    /// js_subcnt is matched to ju_subcnt in jsctr.
    /// </summary>
    public class jscon_jsctr_CostingSubcontractor_CostingSubcontractorTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ju_subcnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "js_subcnt";
    }

    /// <summary>
    /// js_subcnt is matched to jw_subcnt in jwipr.
    /// </summary>
    public class jscon_jwipr_Subcontractor_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_subcnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "js_subcnt";
    }

    /// <summary>
    /// The jwipr row id is matched to it_jwiprid in itran.
    /// </summary>
    public class jwipr_itran_CostingWorkInProgress_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_jwiprid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// This is the first of two nacnt to anoml pairs, na_acnt to ax_nacnt. Most nacnt_ links here
    /// pair both acnt and cntr.
    /// </summary>
    public class nacnt_anoml_IntendedNominalAccount_CashbookNominalTransfers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ax_nacnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// na_cntr is matched to ax_ncntr. It completes the account and cntr match for anoml.
    /// </summary>
    public class nacnt_anoml_IntendedNominalAccount_CashbookNominalTransfers2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ax_ncntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }

    /// <summary>
    /// This is the first of two nacnt to arhead pairs, na_acnt to ae_acnt.
    /// </summary>
    public class nacnt_arhead_NominalAccountsNl_CashbookRecurringEntries1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ae_acnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// na_cntr is matched to ae_cntr. nbank_aentry uses the same two ae_ child names against
    /// aentry.
    /// </summary>
    public class nacnt_arhead_NominalAccountsNl_CashbookRecurringEntries2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ae_cntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }

    /// <summary>
    /// This is the first of two nacnt to cnoml pairs, na_acnt to cx_nacnt.
    /// </summary>
    public class nacnt_cnoml_IntendedNominalAccount_StockNominalTransfers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cx_nacnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// na_cntr is matched to cx_ncntr.
    /// </summary>
    public class nacnt_cnoml_IntendedNominalAccount_StockNominalTransfers2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cx_ncntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }

    /// <summary>
    /// This is the first of two nacnt to nbank pairs, na_acnt to nk_acnt.
    /// </summary>
    public class nacnt_nbank_NominalAccountsNl_NominalBank1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nk_acnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// na_cntr is matched to nk_cntr. nk_acnt and nk_cntr then become the parent columns of
    /// nbank_aentry.
    /// </summary>
    public class nacnt_nbank_NominalAccountsNl_NominalBank2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nk_cntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }

    /// <summary>
    /// This is the first of two nacnt to nhist pairs, na_acnt to nh_nacnt.
    /// </summary>
    public class nacnt_nhist_NominalAccountsNl_NominalHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nh_nacnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// na_cntr is matched to nh_ncntr.
    /// </summary>
    public class nacnt_nhist_NominalAccountsNl_NominalHistories2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nh_ncntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }

    /// <summary>
    /// This is the first of two nacnt to ntran pairs, na_acnt to nt_acnt.
    /// </summary>
    public class nacnt_ntran_Account_NominalTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nt_acnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// na_cntr is matched to nt_cntr.
    /// </summary>
    public class nacnt_ntran_Account_NominalTransactions2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nt_cntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }

    /// <summary>
    /// na_cntr is matched to px_ncntr. px_ columns also serve nproj_pnoml.
    /// </summary>
    public class nacnt_pnoml_IntendedNominalAccount_PurchaseNominalTransfers2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "px_ncntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }

    /// <summary>
    /// This is the first of the three nacnt to znotes classes: na_acnt is matched to zn_account.
    /// </summary>
    public class nacnt_znotes_NominalAccounts_NominalAccountNotes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "zn_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_acnt";
    }

    /// <summary>
    /// Here the child column zn_module is compared with a fixed value instead of a parent column.
    /// </summary>
    public class nacnt_znotes_NominalAccounts_NominalAccountNotes2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "zn_module";
        /// <summary>
        /// Literal is the only ParentJoinType other than Field in this file. ParentValue below is
        /// therefore a value, not a column name.
        /// </summary>
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Literal;
        /// <summary>
        /// This is the fixed text that zn_module is compared with.
        /// </summary>
        string IDataDictionaryJoinField.ParentValue => "N";
    }

    /// <summary>
    /// zn_account is paired again, as in the class ending 1, this time with na_cntr.
    /// </summary>
    public class nacnt_znotes_NominalAccounts_NominalAccountNotes3 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "zn_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "na_cntr";
    }

    /// <summary>
    /// This is the first of two nbank to aentry pairs, nk_acnt to ae_acnt.
    /// </summary>
    public class nbank_aentry_NominalBank_CashbookEntries1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ae_acnt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nk_acnt";
    }

    /// <summary>
    /// nk_cntr is matched to ae_cntr. It has the same shape as the nacnt to arhead pair.
    /// </summary>
    public class nbank_aentry_NominalBank_CashbookEntries2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ae_cntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nk_cntr";
    }

    /// <summary>
    /// nc_cntr is matched to na_cntr. na_cntr is the child here and the parent in the other nacnt_
    /// classes.
    /// </summary>
    public class ncntr_nacnt_CostCentre_NominalAccounts1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "na_cntr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nc_cntr";
    }

    /// <summary>
    /// nf_fact is matched to nb_fact in nbudg. This is a single-pair join.
    /// </summary>
    public class nfact_nbudg_NominalFactor_NominalBudgets1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nb_fact";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nf_fact";
    }

    /// <summary>
    /// nh_ref is matched to nd_ref. The nh_ prefix is also used by the nhist child columns
    /// elsewhere in this file.
    /// </summary>
    public class nhead_ndetl_NominalPreJrlHeader_NominalPreJournals1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nd_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nh_ref";
    }

    /// <summary>
    /// no_job is the parent column of every njob_ class here. Each one pairs it with the child
    /// table's job column, in this case ax_job.
    /// </summary>
    public class njob_anoml_NominalDepartment_CashbookNominalTransfers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ax_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// no_job is matched to at_job in arline.
    /// </summary>
    public class njob_arline_NominalDepartment_CashbookRecurringTrans1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// no_job is matched to cx_job in cnoml.
    /// </summary>
    public class njob_cnoml_NominalDepartment_StockNominalTransfers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cx_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// no_job is matched to do_job in dmline.
    /// </summary>
    public class njob_dmline_NominalDepartment_POPModelOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "do_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// no_job is matched to it_job in itran.
    /// </summary>
    public class njob_itran_NominalDepartment_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// no_job is matched to na_job in nacnt.
    /// </summary>
    public class njob_nacnt_NominalDepartment_NominalAccountsNls1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "na_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// no_job is matched to nd_job in ndetl.
    /// </summary>
    public class njob_ndetl_NominalDepartment_NominalPreJournals1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nd_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// no_job is matched to nh_job in nhist.
    /// </summary>
    public class njob_nhist_NominalDepartment_NominalHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nh_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// no_job is matched to nt_job in ntran, the last of the njob_ classes.
    /// </summary>
    public class njob_ntran_NominalDepartment_NominalTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nt_job";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "no_job";
    }

    /// <summary>
    /// nr_project is the parent column of every nproj_ class here. This class pairs it with
    /// ax_project.
    /// </summary>
    public class nproj_anoml_NominalProject_CashbookNominalTransfers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ax_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to at_project in arline.
    /// </summary>
    public class nproj_arline_NominalProject_CashbookRecurringTrans1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "at_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to cx_project in cnoml.
    /// </summary>
    public class nproj_cnoml_NominalProject_StockNominalTransfers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cx_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to do_project in dmline.
    /// </summary>
    public class nproj_dmline_NominalProject_POPModelOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "do_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to it_project in itran.
    /// </summary>
    public class nproj_itran_NominalProject_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to na_project in nacnt.
    /// </summary>
    public class nproj_nacnt_NominalProject_NominalAccountsNls1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "na_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to nd_project in ndetl.
    /// </summary>
    public class nproj_ndetl_NominalProject_NominalPreJournals1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nd_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to nh_project in nhist.
    /// </summary>
    public class nproj_nhist_NominalProject_NominalHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nh_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to nt_project in ntran.
    /// </summary>
    public class nproj_ntran_NominalProject_NominalTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nt_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to pa_project in panal.
    /// </summary>
    public class nproj_panal_NominalProject_PurchaseAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pa_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to pl_project in pline.
    /// </summary>
    public class nproj_pline_NominalProject_PurchasePirLinesDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to pn_project in pname.
    /// </summary>
    public class nproj_pname_NominalProject_PurchaseAccounts1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pn_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// nr_project is matched to px_project in pnoml, the last of the nproj_ classes.
    /// </summary>
    public class nproj_pnoml_NominalProject_PurchaseNominalTransfers1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "px_project";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nr_project";
    }

    /// <summary>
    /// This is the first of two nsubt to nacnt pairs, ns_type to na_type.
    /// </summary>
    public class nsubt_nacnt_NominalSubType_NominalAccountsNls1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "na_type";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ns_type";
    }

    /// <summary>
    /// ns_subt is matched to na_subt. Both pairs together select one sub-type within its type.
    /// </summary>
    public class nsubt_nacnt_NominalSubType_NominalAccountsNls2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "na_subt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ns_subt";
    }

    /// <summary>
    /// This is the first of two nsubt to nhist pairs, ns_type to nh_ntype.
    /// </summary>
    public class nsubt_nhist_NominalSubType_NominalHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nh_ntype";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ns_type";
    }

    /// <summary>
    /// ns_subt is matched to nh_nsubt, the same two-column shape as the nacnt pair.
    /// </summary>
    public class nsubt_nhist_NominalSubType_NominalHistories2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nh_nsubt";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ns_subt";
    }

    /// <summary>
    /// nt_type is matched to ns_type. ns_type is the child here and the parent in the nsubt_
    /// classes.
    /// </summary>
    public class ntype_nsubt_NominalType_NominalSubTypes1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ns_type";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "nt_type";
    }

    /// <summary>
    /// This is the first of two phead to pline pairs, ph_account to pl_account.
    /// </summary>
    public class phead_pline_PurchasePirHeader_PurchasePirLinesDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ph_account";
    }

    /// <summary>
    /// ph_trref is matched to pl_trref, so lines are tied to one header of one account.
    /// </summary>
    public class phead_pline_PurchasePirHeader_PurchasePirLinesDetails2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_trref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ph_trref";
    }

    /// <summary>
    /// ph_trref is matched to pm_plref in pmatch. This is a single-pair join.
    /// </summary>
    public class phead_pmatch_PurchasePirHeader_PurchasePirMatchTables1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pm_plref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ph_trref";
    }

    /// <summary>
    /// The plook id is matched to the phead id.
    /// </summary>
    public class plook_phead_PurchaseLookup_PurchasePirHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// This returns the same id-to-id values as the class ending 1 for plook and phead.
    /// </summary>
    public class plook_phead_PurchaseLookup_PurchasePirHeaders2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// The plook id is matched to the pname id.
    /// </summary>
    public class plook_pname_PurchaseLookup_PurchaseAccountsPls1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// This returns the same id-to-id values as the class ending 1 for plook and pname.
    /// </summary>
    public class plook_pname_PurchaseLookup_PurchaseAccountsPls2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "id";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// pn_account is the parent column of every pname_ class in this file. This class pairs it with
    /// ci_account.
    /// </summary>
    public class pname_cgline_PurchaseAccount_StockGRNLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ci_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to rh_account in crhead.
    /// </summary>
    public class pname_crhead_PurchaseAccount_StockRTVHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "rh_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to ri_account in crline.
    /// </summary>
    public class pname_crline_PurchaseAccount_StockRTVLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ri_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to do_account. doline_pline uses the same do_account column as its
    /// parent.
    /// </summary>
    public class pname_doline_PurchaseAccount_POPOrderLines1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "do_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to pa_account in hpanal. pname_panal names the same child column
    /// against panal.
    /// </summary>
    public class pname_hpanal_PurchaseAccountsPl_PurchaseHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pa_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to jw_placc in jwipr.
    /// </summary>
    public class pname_jwipr_PurchaseAccount_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_placc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to al_account. The al_ prefix marks columns of both palloc and salloc.
    /// </summary>
    public class pname_palloc_PurchaseAccountsPl_PurchaseAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "al_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to pa_account in panal.
    /// </summary>
    public class pname_panal_PurchaseAccountsPl_PurchaseAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pa_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to pf_account in pdealloch.
    /// </summary>
    public class pname_pdealloch_PurchaseAccountsPl_RectfdAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pf_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to ph_account. ph_account then leads on to pline through phead_pline.
    /// </summary>
    public class pname_phead_PurchaseAccount_PurchasePirHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ph_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to pi_account in phist.
    /// </summary>
    public class pname_phist_PurchaseAccountsPl_PurchaseCreditorsHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pi_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pn_account is matched to pt_account. pt_account is also the parent of ptran_palloc.
    /// </summary>
    public class pname_ptran_PurchaseAccountsPl_PurchaseTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pt_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pn_account";
    }

    /// <summary>
    /// pp_acode is the parent column of every ppurch_ class here. This class pairs it with
    /// cn_panal.
    /// </summary>
    public class ppurch_cname_PurchaseSupplyCode_StockItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cn_panal";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pp_acode";
    }

    /// <summary>
    /// pp_acode is matched to pa_supanal in hpanal.
    /// </summary>
    public class ppurch_hpanal_PurchaseSupplyCode_PurchaseHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pa_supanal";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pp_acode";
    }

    /// <summary>
    /// pp_acode is matched to jb_pcode in jbline.
    /// </summary>
    public class ppurch_jbline_PurchaseSupplyCode_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_pcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pp_acode";
    }

    /// <summary>
    /// pp_acode is matched to jw_pcode in jwipr.
    /// </summary>
    public class ppurch_jwipr_PurchaseSupplyCode_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_pcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pp_acode";
    }

    /// <summary>
    /// pp_acode is matched to pl_ancode in pline.
    /// </summary>
    public class ppurch_pline_PurchaseSupplyCode_PurchasePirLinesDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_ancode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pp_acode";
    }

    /// <summary>
    /// pp_acode is matched to pn_defsupp in pname.
    /// </summary>
    public class ppurch_pname_PurchaseSupplyCode_PurchaseAccountsPls1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pn_defsupp";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pp_acode";
    }

    /// <summary>
    /// po_code is matched to pt_rcode in ptran. This is a single-pair join.
    /// </summary>
    public class preasn_ptran_PurchaseReasonsForHolding_PurchaseTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pt_rcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "po_code";
    }

    /// <summary>
    /// pt_account is matched to al_account. The match uses the account column alone.
    /// </summary>
    public class ptran_palloc_PurchaseTransaction_PurchaseAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "al_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pt_account";
    }

    /// <summary>
    /// pt_entry is matched to pg_entry. This is the same child column that aentry_pdealloct pairs
    /// with ae_entry.
    /// </summary>
    public class ptran_pdealloct_PurchaseTransaction_PurchaseRectfdAllocTrans1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pg_entry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "pt_entry";
    }

    /// <summary>
    /// lk_code is matched to sn_pstcode. cware_sname also uses sn_pstcode.
    /// </summary>
    public class slook_sname_CustomerType_TypeCustomerAccounts2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sn_pstcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "lk_code";
    }

    /// <summary>
    /// sn_account is the parent column of every sname_ class in this file. This class pairs it with
    /// sa_account in hsanal.
    /// </summary>
    public class sname_hsanal_SalesAccountsSl_SalesHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// sn_account is matched to it_account. ihead_ialloc pairs the same child column with
    /// ih_account.
    /// </summary>
    public class sname_ialloc_SalesAccount_SOPAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// sn_account is matched to al_account in salloc.
    /// </summary>
    public class sname_salloc_SalesAccountsSl_SalesAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "al_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// sn_account is matched to sa_account in sanal.
    /// </summary>
    public class sname_sanal_SalesAccountsSl_SalesAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// sn_account is matched to sf_account in sdealloch.
    /// </summary>
    public class sname_sdealloch_SalesAccountsSl_RectSalesfdAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sf_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// sn_account is matched to si_account in shist.
    /// </summary>
    public class sname_shist_SalesAccountsSl_SalesDebtorsHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "si_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// sn_account is matched to sb_account in sladlett.
    /// </summary>
    public class sname_sladlett_SalesAccountsSl_SalesCorrespContents1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sb_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// sn_account is matched to sm_customr. The child column name differs from the usual account
    /// naming.
    /// </summary>
    public class sname_slcmacts_SalesAccountsSl_SalesCMDiaryActions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sm_customr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// sn_account is matched to st_account. st_account is also the parent of stran_salloc.
    /// </summary>
    public class sname_stran_SalesAccountsSl_SalesTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "st_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "sn_account";
    }

    /// <summary>
    /// ss_acode is the parent column of every ssale_ class here. This class pairs it with cn_anal.
    /// </summary>
    public class ssale_cname_SalesCode_StockItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cn_anal";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ss_acode";
    }

    /// <summary>
    /// ss_acode is matched to sa_ancode in hsanal. ssale_sanal uses the same child column name.
    /// </summary>
    public class ssale_hsanal_SalesCode_SalesHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_ancode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ss_acode";
    }

    /// <summary>
    /// ss_acode is matched to it_anal in ialloc.
    /// </summary>
    public class ssale_ialloc_SalesCode_SOPAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_anal";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ss_acode";
    }

    /// <summary>
    /// ss_acode is matched to it_anal in itran.
    /// </summary>
    public class ssale_itran_SalesCode_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_anal";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ss_acode";
    }

    /// <summary>
    /// ss_acode is matched to jb_scode in jbline.
    /// </summary>
    public class ssale_jbline_SalesCode_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_scode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ss_acode";
    }

    /// <summary>
    /// ss_acode is matched to jw_scode in jwipr.
    /// </summary>
    public class ssale_jwipr_SalesCode_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_scode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ss_acode";
    }

    /// <summary>
    /// ss_acode is matched to sa_ancode in sanal.
    /// </summary>
    public class ssale_sanal_SalesCode_SalesAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_ancode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "ss_acode";
    }

    /// <summary>
    /// st_account is matched to al_account. It mirrors ptran_palloc on the sales side.
    /// </summary>
    public class stran_salloc_SalesTransaction_SalesAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "al_account";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "st_account";
    }

    /// <summary>
    /// st_entry is matched to sg_entry. It mirrors ptran_pdealloct on the sales side.
    /// </summary>
    public class stran_sdealloct_SalesTransaction_SalesRectfdAllocTrans1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sg_entry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "st_entry";
    }

    /// <summary>
    /// vt_country is the parent column of every vcntry_ class here. This class pairs it with
    /// cn_cntorig.
    /// </summary>
    public class vcntry_cname_OriginCountry_StockItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cn_cntorig";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "vt_country";
    }

    /// <summary>
    /// vt_country is matched to it_cntorig in itran.
    /// </summary>
    public class vcntry_itran_OriginCountry_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_cntorig";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "vt_country";
    }

    /// <summary>
    /// vt_country is matched to pn_ctry in pname.
    /// </summary>
    public class vcntry_pname_ECVATCountry_PurchaseAccountsPls1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pn_ctry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "vt_country";
    }

    /// <summary>
    /// vt_country is matched to sa_country in sanal.
    /// </summary>
    public class vcntry_sanal_ECVATCountry_SalesAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_country";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "vt_country";
    }

    /// <summary>
    /// vt_country is matched to sn_ctry in sname.
    /// </summary>
    public class vcntry_sname_ECVATCountry_SalesAccountsSls1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sn_ctry";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "vt_country";
    }

    /// <summary>
    /// vc_commod is the parent column of the three vcomm_ classes. This class pairs it with
    /// cn_comcode.
    /// </summary>
    public class vcomm_cname_Commodity_StockItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cn_comcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "vc_commod";
    }

    /// <summary>
    /// vc_commod is matched to it_comcode in itran.
    /// </summary>
    public class vcomm_itran_Commodity_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_comcode";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "vc_commod";
    }

    /// <summary>
    /// vc_commod is matched to sa_commod in sanal.
    /// </summary>
    public class vcomm_sanal_ECVATCommodity_SalesAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_commod";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "vc_commod";
    }

    /// <summary>
    /// The wbank row id is matched to wn_wbankid in wname. This is a row-level link.
    /// </summary>
    public class wbank_wname_BankAccount_PayrollEmployees1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wn_wbankid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// The wbank row id is matched to wp_bcautid in wparm.
    /// </summary>
    public class wbank_wparm_CompanyBankAccount_PayrollOptions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wp_bcautid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// wu_group is the parent column of the three wctrl_ classes. This class pairs it with
    /// wg_group.
    /// </summary>
    public class wctrl_wgrup_PayrollControl_PayrollGroup1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wg_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wu_group";
    }

    /// <summary>
    /// wu_group is matched to wp_group. wp_group is the child here and the parent of the wparm_
    /// classes.
    /// </summary>
    public class wctrl_wparm_PayrollControl_PayrollOption1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wp_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wu_group";
    }

    /// <summary>
    /// wu_group is matched to wr_group in wtran.
    /// </summary>
    public class wctrl_wtran_PayrollControl_PayrollTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wr_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wu_group";
    }

    /// <summary>
    /// wa_dept is matched to hj_dept in hjhtrn.
    /// </summary>
    public class wdept_hjhtrn_PayrollDepartment_PersonnelJobDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hj_dept";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wa_dept";
    }

    /// <summary>
    /// This is the first of two wenarc to weiarc pairs, wna_ref to wia_ref.
    /// </summary>
    public class wenarc_weiarc_PayrollEeMainArchive_PayrollEeNiArchives1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wia_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wna_ref";
    }

    /// <summary>
    /// wna_group is matched to wia_group, narrowing the match to one group.
    /// </summary>
    public class wenarc_weiarc_PayrollEeMainArchive_PayrollEeNiArchives2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wia_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wna_group";
    }

    /// <summary>
    /// wep_code is matched to wph_code. wep_code is also the child column of the three pension
    /// classes wpngp, wpnps and wpnsc.
    /// </summary>
    public class wepen_wephld_PayrollEmpPensionDetail_PayrollEmpPenHeldContribs1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wph_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wep_code";
    }

    /// <summary>
    /// wg_group is matched to wga_group in wgarc.
    /// </summary>
    public class wgrup_wgarc_PayrollGroup_PayrollGroupArchives1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wga_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wg_group";
    }

    /// <summary>
    /// wg_group is matched to wn_group. wparm_wname pairs the same wn_group column with wp_group.
    /// </summary>
    public class wgrup_wname_PayrollGroup_PayrollEmployees1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wn_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wg_group";
    }

    /// <summary>
    /// wn_ref is the parent column of every wname_ class in this file. This class pairs it with
    /// hp_ref.
    /// </summary>
    public class wname_hdttrn_Employee_PersonnelDisciplineRecords1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hp_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to hw_ref in hewpr.
    /// </summary>
    public class wname_hewpr_Employee_PersonnelEmployeePatterns1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hw_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to hj_ref in hjhtrn.
    /// </summary>
    public class wname_hjhtrn_Employee_PersonnelJobDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hj_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to hl_ref in hsltrn.
    /// </summary>
    public class wname_hsltrn_Employee_PersonnelSalaryHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hl_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to hn_ref in htrtrn.
    /// </summary>
    public class wname_htrtrn_Employee_PersonnelTrainingRecords1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hn_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to jb_stref. That child column is shared with cname_jbline and
    /// cstwh_jbline.
    /// </summary>
    public class wname_jbline_PayrollEmployee_CostingBatchDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jb_stref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to jw_wgemp in jwipr.
    /// </summary>
    public class wname_jwipr_PayrollEmployee_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_wgemp";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wcn_ref in wcontacts.
    /// </summary>
    public class wname_wcontacts_Employee_PayrollEmployeeContact1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wcn_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wcr_ref. wparm_wcrbnft adds wcr_group from wparm.
    /// </summary>
    public class wname_wcrbnft_Employee_PayrollCompanyCarBenefits1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wcr_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wcl_ref in wcvrlett.
    /// </summary>
    public class wname_wcvrlett_Employee_PayrollCoverLetterContents1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wcl_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wao_ref. wparm_weaos adds wao_group from wparm.
    /// </summary>
    public class wname_weaos_Employee_PayrollEmpAttachOrders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wao_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to w6_ref in webp60.
    /// </summary>
    public class wname_webp60_Employee_PayrollP60Histories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "w6_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wna_ref. wna_ref is then the parent of wenarc_weiarc.
    /// </summary>
    public class wname_wenarc_PayrollEmployee_PayrollEeMainArchives1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wna_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wc_ref in wenic.
    /// </summary>
    public class wname_wenic_Employee_PayrollNics1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wc_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wae_ref. wparm_wenrol adds wae_group from wparm.
    /// </summary>
    public class wname_wenrol_Employee_PayrollEmpAutoEnrol1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wae_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wep_ref in wepen.
    /// </summary>
    public class wname_wepen_Employee_PayrollEmpPensionDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wep_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to ww_ref in wesmp.
    /// </summary>
    public class wname_wesmp_Employee_PayrollSmpEmpDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ww_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wpp_ref in wespp.
    /// </summary>
    public class wname_wespp_Employee_PayrollPaterAdoptEmpDetls1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wpp_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wq_ref. wsqdhr_wesqds matches wq_code on the same table.
    /// </summary>
    public class wname_wesqds_Employee_PayrollSspEmployeeQualifyingDays1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wq_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wi_ref. habtrn_wesspt also pairs wi_ref, there with hb_ref.
    /// </summary>
    public class wname_wesspt_Employee_PayrollSspEmpDailyDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wi_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wb_ref in wetxc.
    /// </summary>
    public class wname_wetxc_Employee_PayrollEmpTaxCredits1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wb_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wh_ref. wparm_whist adds wh_group.
    /// </summary>
    public class wname_whist_Employee_PayrollHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wh_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to w4_ref. wpayd_whtran reaches the same table through w4_trncde.
    /// </summary>
    public class wname_whtran_Employee_PayrollTransactionHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "w4_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wn_ref is matched to wr_ref. wctrl_wtran and wpayd_wtran reach wtran through wr_group and
    /// wr_trncde.
    /// </summary>
    public class wname_wtran_Employee_PayrollTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wr_ref";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wn_ref";
    }

    /// <summary>
    /// wp_group is the parent column of every wparm_ class here. This class pairs it with hp_group.
    /// </summary>
    public class wparm_hdttrn_PayrollOption_PersonnelDisciplineRecords1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hp_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wp_group is matched to hj_group in hjhtrn.
    /// </summary>
    public class wparm_hjhtrn_PayrollOption_PersonnelJobDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hj_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wp_group is matched to hl_group in hsltrn.
    /// </summary>
    public class wparm_hsltrn_PayrollOption_PersonnelSalaryHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hl_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wp_group is matched to hn_group in htrtrn.
    /// </summary>
    public class wparm_htrtrn_PayrollOption_PersonnelTrainingRecords1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "hn_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wp_group is matched to wcr_group in wcrbnft.
    /// </summary>
    public class wparm_wcrbnft_PayrollOption_PayrollCompanyCarBenefits1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wcr_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wp_group is matched to wao_group in weaos.
    /// </summary>
    public class wparm_weaos_PayrollOption_PayrollEmpAttachOrders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wao_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wp_group is matched to wae_group in wenrol.
    /// </summary>
    public class wparm_wenrol_PayrollOption_PayrollEmpAutoEnrols1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wae_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wp_group is matched to wh_group in whist.
    /// </summary>
    public class wparm_whist_PayrollOption_PayrollHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wh_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wp_group is matched to wn_group in wname.
    /// </summary>
    public class wparm_wname_PayrollOption_PayrollEmployees1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wn_group";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wp_group";
    }

    /// <summary>
    /// wy_cde is the parent column of the three wpayd_ classes. This class pairs it with jw_wgpay.
    /// </summary>
    public class wpayd_jwipr_PayrollPayment_CostingWorkInProgressItems1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "jw_wgpay";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wy_cde";
    }

    /// <summary>
    /// wy_cde is matched to w4_trncde in whtran.
    /// </summary>
    public class wpayd_whtran_PaymentDeduction_PayrollTransactionHistories1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "w4_trncde";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wy_cde";
    }

    /// <summary>
    /// wy_cde is matched to wr_trncde in wtran.
    /// </summary>
    public class wpayd_wtran_PayrollPaymentsDeductn_PayrollTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wr_trncde";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wy_cde";
    }

    /// <summary>
    /// wpg_code is matched to wep_code. The two pension classes that follow use the same child
    /// column.
    /// </summary>
    public class wpngp_wepen_CurrentPensionGroup_PayrollEmpPensionDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wep_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wpg_code";
    }

    /// <summary>
    /// wpo_code is matched to wep_code.
    /// </summary>
    public class wpnps_wepen_CurrentPensionPaymentSource_PayrollEmpPensionDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wep_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wpo_code";
    }

    /// <summary>
    /// wps_code is matched to wep_code.
    /// </summary>
    public class wpnsc_wepen_PensionScheme_PayrollEmpPensionDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wep_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wps_code";
    }

    /// <summary>
    /// wf_number is matched to wna_prof in wenarc.
    /// </summary>
    public class wprof_wenarc_PayrollProfile_PayrollEeMainArchives1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wna_prof";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wf_number";
    }

    /// <summary>
    /// wf_number is matched to wn_prof in wname.
    /// </summary>
    public class wprof_wname_PayrollProfile_PayrollEmployees1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wn_prof";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wf_number";
    }

    /// <summary>
    /// wj_code is the parent column of both wsqdhr classes. This class pairs it with wq_code.
    /// </summary>
    public class wsqdhr_wesqds_SspQualifyingDayPattern_PayrollSspEmployeeQualifyingDays1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wq_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wj_code";
    }

    /// <summary>
    /// wj_code is matched to wo_code in wsqddt.
    /// </summary>
    public class wsqdhr_wsqddt_SspQualifyingDayPatterns_PayrollSspQdsProfDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "wo_code";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "wj_code";
    }

    /// <summary>
    /// This is the first of three ztax to sanal pairs, tx_code to sa_anvat. The other two classes
    /// add the box6 and box8 columns.
    /// </summary>
    public class ztax_sanal_SystemVatRate_SalesAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_anvat";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "tx_code";
    }

    /// <summary>
    /// tx_box6 is matched to sa_box6. This is the second of the three ztax to sanal pairs.
    /// </summary>
    public class ztax_sanal_SystemVatRate_SalesAnalysisSet2 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_box6";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "tx_box6";
    }

    /// <summary>
    /// tx_box8 is matched to sa_box8. It completes the three-pair ztax to sanal link.
    /// </summary>
    public class ztax_sanal_SystemVatRate_SalesAnalysisSet3 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_box8";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "tx_box8";
    }

    /// <summary>
    /// The zwximb row id is matched to zh_batchid in zwximc. The two zwximb classes that follow use
    /// the same parent id.
    /// </summary>
    public class zwximb_zwximc_SystemPwxBatchHeader_SystemPwxChangeRequests1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "zh_batchid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// The zwximb id is matched to zsh_btchid in zwximsdh.
    /// </summary>
    public class zwximb_zwximsdh_SystemPwxBatchHeader_PegasusWebXchangePwxOrderHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "zsh_btchid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// The zwximb id is matched to ze_batchid in zwximtse.
    /// </summary>
    public class zwximb_zwximtse_SystemPwxBatchHeader_PegasusWebXchangeTimesheetEmployeeDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ze_batchid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// zsh_doc is matched to zsd_doc. This is a code match rather than an id match, unlike the
    /// zwximb classes above.
    /// </summary>
    public class zwximsdh_zwximsdd_PegasusWebXchangePwxOrderHeader_PegasusWebXchangePwxOrderDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "zsd_doc";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "zsh_doc";
    }

    /// <summary>
    /// The zwximtse row id is matched to zs_eeid in zwximtsh.
    /// </summary>
    public class zwximtse_zwximtsh_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetPaymentDeductions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "zs_eeid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// The zwximtse row id is matched to zo_imtseid in zwximtss.
    /// </summary>
    public class zwximtse_zwximtss_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetSectionDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "zo_imtseid";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "id";
    }

    /// <summary>
    /// xc_curr is the parent column of every zxchg_ class here. This class pairs it with cl_curr,
    /// which clist_cdetl also uses.
    /// </summary>
    public class zxchg_clist_Currency_StockPriceLists1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "cl_curr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to it_fcurr in itran.
    /// </summary>
    public class zxchg_itran_Currency_SOPTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "it_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to nk_fcurr in nbank.
    /// </summary>
    public class zxchg_nbank_SystemExchangeRate_NominalBanks1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "nk_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to al_fcurr in palloc. zxchg_salloc uses the same child name against
    /// salloc.
    /// </summary>
    public class zxchg_palloc_SystemExchangeRate_PurchaseAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "al_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to pa_fcurr in panal.
    /// </summary>
    public class zxchg_panal_SystemExchangeRate_PurchaseAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pa_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to ph_fcurr in phead.
    /// </summary>
    public class zxchg_phead_SystemExchangeRate_PurchasePirHeaders1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "ph_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to pl_fcurr in pline.
    /// </summary>
    public class zxchg_pline_SystemExchangeRate_PurchasePirLinesDetails1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pl_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to pc_currncy in pprfls.
    /// </summary>
    public class zxchg_pprfls_SystemExchangeRate_PurchaseSupplierProfiles1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pc_currncy";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to pt_fcurr in ptran.
    /// </summary>
    public class zxchg_ptran_SystemExchangeRate_PurchaseTransactions1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "pt_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to al_fcurr in salloc.
    /// </summary>
    public class zxchg_salloc_SystemExchangeRate_SalesAllocations1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "al_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to sa_fcurr in sanal.
    /// </summary>
    public class zxchg_sanal_SystemExchangeRate_SalesAnalysisSet1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sa_fcurr";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }

    /// <summary>
    /// xc_curr is matched to sc_currncy in sprfls, the last of the zxchg_ classes.
    /// </summary>
    public class zxchg_sprfls_SystemExchangeRate_SalesCustomerProfiles1 : IDataDictionaryJoinField
    {
        FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ChildValue => "sc_currncy";
        FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
        string IDataDictionaryJoinField.ParentValue => "xc_curr";
    }
}
