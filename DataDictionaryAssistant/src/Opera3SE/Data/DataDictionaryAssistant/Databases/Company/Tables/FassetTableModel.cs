/*
 * Describes one company-database table to the data dictionary through fixed identifying strings,
 * availability flags, a lazily built list of field descriptors, and the joins linking it to other
 * tables. The owning database is handed in at construction. Joins arrive afterwards through the
 * internal AddJoin method, so the join views only reflect what has been added by the time they are
 * read. Field descriptors are not created until Fields is first read; that read runs
 * InitialiseFieldList once, which calls three helpers that build the fields carrying shortlists of
 * codes. Every join view works from the same shared join list, filtered against this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    /// <summary>
    /// Most table metadata is implemented explicitly, so Database, Joins, Module, Caption and the
    /// other interface members can only be reached through an IDataDictionaryTable reference.
    /// Fields is the one public member and can also be read on the concrete type.
    /// </summary>
    public class FassetTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. The null check in the Fields getter is what
        /// triggers the one-time build, so assigning this anywhere else would change when, or
        /// whether, InitialiseFieldList runs.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Set once by the constructor and returned unchanged by the Database property. No null
        /// check is made, so a null parent database is simply passed back to anyone reading
        /// Database.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Shared store for every join touching this table, whichever side of the join it sits on.
        /// ParentJoins and ChildJoins filter this list on each read rather than keeping lists of
        /// their own.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the model, tying each instance to
        /// the database object that passes itself in here.
        /// </summary>
        internal FassetTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding the same join twice makes it appear
        /// twice in Joins and in whichever filtered view it matches. Joins passed in must be
        /// non-null, because the ParentJoins and ChildJoins filters read ChildTable and ParentTable
        /// on every entry.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Returns whatever database was supplied to the constructor; it cannot change afterwards
        /// because _database is only assigned there.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Hands out the live backing list typed as a read-only collection, so joins added later
        /// through AddJoin also show up through a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        /// <summary>
        /// Module and ModuleShortCode are constant strings, so every instance reports the same
        /// module regardless of which database object owns it.
        /// </summary>
        string IDataDictionaryTable.Module { get { return "Fixed Assets"; } }

        string IDataDictionaryTable.ModuleShortCode { get { return "F"; } }

        /// <summary>
        /// Caption is the user-facing label, kept separate from the lowercase TableName below; both
        /// are fixed for every instance.
        /// </summary>
        string IDataDictionaryTable.Caption { get { return "Assets"; } }

        string IDataDictionaryTable.TableName { get { return "fasset"; } }

        /// <summary>
        /// Both availability flags are hard-coded to true, so this table is offered to XRL and to
        /// Reporting Services consumers in every case, with no per-database setting.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// Builds the field list on first access and reuses it afterwards, so every caller sees the
        /// same 113 descriptors in the same order.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly creates a new read-only wrapper on each call, but the wrapper views
                // the cached list and the field objects inside are the same instances every time.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Yields the joins in which this table is the child, that is those leading up to a parent,
        /// by keeping only entries whose ChildTable is this instance. ToList takes a snapshot, so a
        /// collection already returned does not pick up joins added later. For example, with join A
        /// (child is this) and join B (parent is this), ParentJoins gives [A], ChildJoins gives [B]
        /// and Joins gives [A, B]. A join with this table on both sides appears in both views.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// Mirror of ParentJoins, keeping joins where this table is the parent, so they lead down
        /// to child tables. A join whose two sides are both other tables appears only in Joins,
        /// never here or in ParentJoins. A new snapshot list is built on every read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// Called only from the Fields getter while _fields is null. It replaces _fields with a new
        /// list, so a second call would discard the earlier descriptors. The getter's null check
        /// keeps it to one run per instance.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Entries are added in a fixed sequence and Fields exposes them in that sequence. Each
            // inline field gets its name first, then two identical display strings, then a data
            // type.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("fa_addper", "Addition Period", "Addition Period", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_addyear", "Addition Year", "Addition Year", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_asset", "Asset", "Asset", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_bic", "BIC", "BIC", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_captlse", "Capitalise Lease", "Capitalise Lease", FieldDataTypes.Bit));
            _fields.Add(new DataDictionaryAssistantField("fa_catg", "Category", "Category", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_comment", "Comments", "Comments", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("fa_ctype", "Asset Details Type", "Asset Details Type", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_curcost", "Capital Cost", "Capital Cost", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_curnbv", "Current NBV.", "Current NBV.", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_curqty", "Curr Qty", "Curr Qty", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_dep1st", "First Per. Depr.", "First Per. Depr.", FieldDataTypes.Bit));
            _fields.Add(new DataDictionaryAssistantField("fa_depfull", "Full Periods Depr.", "Full Periods Depr.", FieldDataTypes.Bit));
            _fields.Add(new DataDictionaryAssistantField("fa_deplst", "Disposal Period Depr", "Disposal Period Depr", FieldDataTypes.Bit));
            // fa_depmeth needs a shortlist, so it comes from a helper instead of the inline
            // constructor. Calling the helper at this point keeps the field in its place in the
            // sequence between fa_deplst and fa_depper.
            _fields.Add(this.Field_fa_depmeth());
            _fields.Add(new DataDictionaryAssistantField("fa_depper", "Depr. Start Period", "Depr. Start Period", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_deprate", "Depr. Rate", "Depr. Rate", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_deprst", "Start Depr.", "Start Depr.", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("fa_deprtd", "Accum. Depr.", "Accum. Depr.", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_deprtp", "Depr. TP", "Depr. TP", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_deprty", "Depr. TY", "Depr. TY", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_deprun", "Dep Run This Month", "Dep Run This Month", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_depyear", "Depr. Start Year", "Depr. Start Year", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_desc", "Description", "Description", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_details", "Asset Details", "Asset Details", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("fa_dispno", "Disposal Number", "Disposal Number", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_dpdstd", "Depr Disp TD", "Depr Disp TD", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_dpdstp", "Depr Disp TP", "Depr Disp TP", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_dpdsty", "Depr Disp TY", "Depr Disp TY", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_dspvtd", "Disp TD Value", "Disp TD Value", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_dspvtp", "Disp TP Value", "Disp TP Value", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_dspvty", "Disp TY Value", "Disp TY Value", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_explife", "Expected Life", "Expected Life", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_f1stpay", "First Payment Amount", "First Payment Amount", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fbnkacc", "Bank Account", "Bank Account", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_fbnkdsc", "Bank Account Desc", "Bank Account Desc", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_fbnknam", "Bank Name", "Bank Name", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_fbnksrt", "Bank Sort Code", "Bank Sort Code", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_fchrgr", "Remaining Fin Charge", "Remaining Fin Charge", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fchrgt", "Total Finance Charge", "Total Finance Charge", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fcomp", "Finance Company", "Finance Company", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_fddbsto", "DDB SO Reference", "DDB SO Reference", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_fendt", "End Date", "End Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("fa_ffreqam", "Frequency Amount", "Frequency Amount", FieldDataTypes.Int));
            // Frequency Type is a Varchar with no shortlist attached here, unlike the three
            // helper-built fields. Any permitted values for it are not described by this model.
            _fields.Add(new DataDictionaryAssistantField("fa_ffreqtp", "Frequency Type", "Frequency Type", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_fgross", "Gross Earnings", "Gross Earnings", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_flstpay", "Final Payment Amount", "Final Payment Amount", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fmemo", "Additional Text", "Additional Text", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("fa_fnumpay", "Number of Payments", "Number of Payments", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fnxtdue", "Next Payment Date", "Next Payment Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("fa_foblacc", "Obligation Nominal", "Obligation Nominal", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_foblig", "Remaining Obligation", "Remaining Obligation", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fothrr", "Remaining Other Cost", "Remaining Other Cost", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fothrt", "Total Other Costs", "Total Other Costs", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fpaymde", "No. of Payments Made", "No. of Payments Made", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fpaymnt", "Payment Amount", "Payment Amount", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_fref", "Reference", "Reference", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_fstdt", "Start Date", "Start Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("fa_iban", "IBAN", "IBAN", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_insr", "Insurance Code", "Insurance Code", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_insrcom", "Insurance Company", "Insurance Company", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_insrdat", "Insr Renewal", "Insr Renewal", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("fa_insrno", "Insurance Policy No", "Insurance Policy No", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_insrtel", "Insurance Tel", "Insurance Tel", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_insrval", "Insurance Value", "Insurance Value", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_inter", "Inter Group Purchase", "Inter Group Purchase", FieldDataTypes.Bit));
            _fields.Add(new DataDictionaryAssistantField("fa_nlca", "Original Cost A/C", "Original Cost A/C", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nlcajob", "Original Cost NL Department", "Original Cost NL Department", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nlcaprj", "Original Cost NL Project", "Original Cost NL Project", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nlda", "Disposal Adj. A/C", "Disposal Adj. A/C", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nldajob", "Disposal Adj NL Department", "Disposal Adj NL Department", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nldaprj", "Disposal Adj NL Project", "Disposal Adj NL Project", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nldp", "Depreciation Account", "Depreciation Account", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nldpjob", "Depreciation NL Department", "Depreciation NL Department", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nldpprj", "Depreciation NL Project", "Depreciation NL Project", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nldt", "Depreciation TD A/C", "Depreciation TD A/C", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nldtjob", "Depreciation TD NL Department", "Depreciation TD NL Department", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_nldtprj", "Depreciation TD NL Project", "Depreciation TD NL Project", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_oasset", "Old Asset Reference", "Old Asset Reference", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_opdisp", "Disposal (Open Bal)", "Disposal (Open Bal)", FieldDataTypes.Bit));
            _fields.Add(new DataDictionaryAssistantField("fa_opdisty", "Disposal TY Open Bal", "Disposal TY Open Bal", FieldDataTypes.Bit));
            _fields.Add(new DataDictionaryAssistantField("fa_orgcost", "Original Price", "Original Price", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_orgdate", "Date", "Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("fa_orgqty", "Orig Qty", "Orig Qty", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_osub", "Old Asset Subref", "Old Asset Subref", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_plinvln", "PIR Invoice Line No", "PIR Invoice Line No", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_plinvrf", "PIR Invoice Reference", "PIR Invoice Reference", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_podate", "PO Date", "PO Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("fa_poimage", "PO Image", "PO Image", FieldDataTypes.Memo));
            // Like fa_depmeth, fa_purtype is built by a helper because it carries a shortlist of
            // single-letter purchase-type codes. Its call sits between fa_poimage and fa_remlife
            // to keep the sequence in name order.
            _fields.Add(this.Field_fa_purtype());
            _fields.Add(new DataDictionaryAssistantField("fa_remlife", "Remaining Life", "Remaining Life", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_resdval", "Residual Value", "Residual Value", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_serial", "Serial Number", "Serial Number", FieldDataTypes.Varchar));
            // fa_status also comes from a helper for its shortlist. These three helper-built
            // fields are the only ones in this model given shortlist values.
            _fields.Add(this.Field_fa_status());
            _fields.Add(new DataDictionaryAssistantField("fa_sub", "Sub Asset", "Sub Asset", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_supplr", "Supplier Account", "Supplier Account", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_suppnam", "Supplier Name", "Supplier Name", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_supppo", "P Order No.", "P Order No.", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_suppref", "Supply Reference", "Supply Reference", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("fa_yrcost", "Cost Year Start", "Cost Year Start", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_yrnbv", "NBV. Year Start", "NBV. Year Start", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("fa_yrqty", "Qty. Year Start", "Qty. Year Start", FieldDataTypes.Int));
            // id is declared with FieldDataTypes.Timestamp rather than an integer type. Consumers
            // working with this field should go by that declared type and not by its name.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Timestamp));
            // The sq_ audit fields keep date and time apart: the dates use DateTime, while the
            // times and user names are Varchar.
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Varchar));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));
            // state is the last entry and the only field here declared with
            // FieldDataTypes.DataTable. Id is likewise the only Timestamp field.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.DataTable));
        }

        /// <summary>
        /// Builds the depreciation-method field with five shortlist entries. Their codes are the
        /// strings "1" to "5", even though the field itself is typed Int. Each entry pairs the code
        /// with a PascalCase name and two display strings, in the same argument order as the other
        /// helpers use.
        /// </summary>
        private DataDictionaryAssistantField Field_fa_depmeth()
        {
            var field = new DataDictionaryAssistantField("fa_depmeth", "Depr. Method", "Depr. Method", FieldDataTypes.Int);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "StraightLinePercentage", "Straight Line Percentage", "Straight Line Percentage"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "StraightLineAmount", "Straight Line Amount", "Straight Line Amount"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "ReducingBalance", "Reducing Balanceance", "Reducing Balanceance"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "ImmediateWriteDown", "Immediate Write Down", "Immediate Write Down"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "Manual", "Manual", "Manual"));
            return field;
        }

        /// <summary>
        /// Builds the purchase-type field as a Varchar with five single-letter codes: C, F, H, L
        /// and O. Each code is paired with a PascalCase name and two display strings.
        /// </summary>
        private DataDictionaryAssistantField Field_fa_purtype()
        {
            var field = new DataDictionaryAssistantField("fa_purtype", "Purchase Type", "Purchase Type", FieldDataTypes.Varchar);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CompanyOwned", "Company Owned", "Company Owned"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "FinanceLease", "Finance Lease", "Finance Lease"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "HPorLeasePurchase", "HP And Lease Purchase", "HP And Lease Purchase"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("L", "OperatingLease", "Operating Lease", "Operating Lease"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "Other", "Other", "Other"));
            return field;
        }

        /// <summary>
        /// Builds the status field as a Varchar with six single-letter codes: D, F, L, N, R and U.
        /// Codes are only meaningful within their own field. F here is Fully Depreciated, while in
        /// the purchase-type shortlist the same letter is Finance Lease, so lookups must be made
        /// per field.
        /// </summary>
        private DataDictionaryAssistantField Field_fa_status()
        {
            var field = new DataDictionaryAssistantField("fa_status", "Status", "Status", FieldDataTypes.Varchar);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Disposed", "Disposed", "Disposed"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "FullyDepreciated", "Fully Depreciated", "Fully Depreciated"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("L", "Live", "Live", "Live"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "New", "New", "New"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "Renumbered", "Renumbered", "Renumbered"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U", "Unallocated", "Unallocated", "Unallocated"));
            return field;
        }
    }
}
