/*
 * Describes the "sparm" options table of the Sales Ledger module to the data dictionary: fixed
 * metadata, a field list built on demand and a list of joins supplied from outside. Most members
 * are explicit IDataDictionaryTable implementations, so they are reached only through that
 * interface; Fields is the exception and is public on the class. The first read of Fields runs
 * InitialiseFieldList, which adds plain fields inline and calls one helper per field that carries
 * shortlist values. Joins go into one shared list through AddJoin, and ParentJoins and ChildJoins
 * filter that list again on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// One instance stands for the sparm table inside the database passed to its constructor. Its
    /// state is the parent reference, the join list and the field list, which is built once and
    /// then kept.
    /// </summary>
    public class SparmTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Returns whatever was passed to the constructor, null included, because the constructor
        /// does not check its argument.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Hands out the join list itself, typed as IReadOnlyCollection, rather than a copy. Joins
        /// added later through AddJoin therefore appear in a collection a caller already holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        /// <summary>
        /// Module, short code, caption and table name are constants, so they are the same for every
        /// instance whatever database it belongs to.
        /// </summary>
        string IDataDictionaryTable.Module { get { return "Sales Ledger"; } }

        string IDataDictionaryTable.ModuleShortCode { get { return "S"; } }

        string IDataDictionaryTable.Caption { get { return "Options"; } }

        string IDataDictionaryTable.TableName { get { return "sparm"; } }

        /// <summary>
        /// Both availability flags are constant false for this table and do not depend on the
        /// parent database or the fields.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

        /// <summary>
        /// Builds the field list on the first read and reuses it after that. Each read wraps the
        /// same list in a new read-only view, so two reads give different wrapper objects over
        /// identical fields in identical order.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // _fields stays null until this first check, and nothing else sets it back to
                // null, so InitialiseFieldList runs at most once for each read path that finds it
                // null.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Null until Fields is first read, then holds every field in the order InitialiseFieldList
        /// adds them.
        /// </summary>
        List<IDataDictionaryField> _fields;

        /// <summary>
        /// The null initialiser is always overwritten by the constructor, which is the only place
        /// this field is assigned.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty up front so AddJoin, Joins, ParentJoins and ChildJoins work without a null
        /// check; with no joins added all three properties return empty collections.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the table and tie it to its
        /// parent database. The parent reference is stored unchecked.
        /// </summary>
        internal SparmTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        /// <summary>
        /// Appends to the end of the list with no duplicate check, so adding the same join twice
        /// makes it appear twice in Joins and in whichever of ParentJoins or ChildJoins matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Keeps the joins whose ChildTable is this instance, meaning joins that lead from this
        /// table up to a parent. ToList copies the matches on each read, so a later AddJoin does
        /// not change a collection already returned. A join that names this table on neither side
        /// appears in Joins but in neither filtered view.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// The mirror of ParentJoins: it keeps joins whose ParentTable is this instance. A join
        /// that has this table on both sides passes both filters and shows up in both views.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// Assigns a fresh list and fills it; the order of the Add calls is the order Fields
        /// reports. Column names run in ascending alphabetical order from datecreated to state, and
        /// shortlist fields are built by helpers so they can sit in their alphabetical place.
        /// Fields built without a FieldDataTypes argument take whatever default the
        /// DataDictionaryAssistantField constructor applies.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // The two date columns and the identity column come before the sp_ columns only
            // because their names sort first.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Identity));
            // Twelve adjustment slots, each a description column followed by its nominal account
            // column. The slot number is two digits, 01 to 12, so the names sort in slot order.
            _fields.Add(new DataDictionaryAssistantField("sp_adj01", "Adjust. Desc. 1", "Adjust. Desc. 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj01nm", "Adjust. Nom. A/C 1", "Adjust. Nom. A/C 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj02", "Adjust. Desc. 2", "Adjust. Desc. 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj02nm", "Adjust. Nom. A/C 2", "Adjust. Nom. A/C 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj03", "Adjust. Desc. 3", "Adjust. Desc. 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj03nm", "Adjust. Nom. A/C 3", "Adjust. Nom. A/C 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj04", "Adjust. Desc. 4", "Adjust. Desc. 4"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj04nm", "Adjust. Nom. A/C 4", "Adjust. Nom. A/C 4"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj05", "Adjust. Desc. 5", "Adjust. Desc. 5"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj05nm", "Adjust. Nom. A/C 5", "Adjust. Nom. A/C 5"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj06", "Adjust. Desc. 6", "Adjust. Desc. 6"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj06nm", "Adjust. Nom. A/C 6", "Adjust. Nom. A/C 6"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj07", "Adjust. Desc. 7", "Adjust. Desc. 7"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj07nm", "Adjust. Nom. A/C 7", "Adjust. Nom. A/C 7"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj08", "Adjust. Desc. 8", "Adjust. Desc. 8"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj08nm", "Adjust. Nom. A/C 8", "Adjust. Nom. A/C 8"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj09", "Adjust. Desc. 9", "Adjust. Desc. 9"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj09nm", "Adjust. Nom. A/C 9", "Adjust. Nom. A/C 9"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj10", "Adjust. Desc. 10", "Adjust. Desc. 10"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj10nm", "Adjust. Nom. A/C 10", "Adjust. Nom. A/C 10"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj11", "Adjust. Desc. 11", "Adjust. Desc. 11"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj11nm", "Adjust. Nom. A/C 11", "Adjust. Nom. A/C 11"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj12", "Adjust. Desc. 12", "Adjust. Desc. 12"));
            _fields.Add(new DataDictionaryAssistantField("sp_adj12nm", "Adjust. Nom. A/C 12", "Adjust. Nom. A/C 12"));
            // SD VAT adjustment settings; sp_adjsvmt comes from a helper because it carries a
            // shortlist, and it is called here to keep its alphabetical place between sp_adjsvds
            // and sp_adjsvnm.
            _fields.Add(new DataDictionaryAssistantField("sp_adjsanc", "SD An. Code", "SD An. Code"));
            _fields.Add(new DataDictionaryAssistantField("sp_adjsvds", "Adj. Desc. SD VAT", "Adj. Desc. SD VAT"));
            // The helper returns a new field on each call, so this list and any other caller never
            // share an instance.
            _fields.Add(Field_sp_adjsvmt());
            _fields.Add(new DataDictionaryAssistantField("sp_adjsvnm", "Nom. A/C SD VAT", "Nom. A/C SD VAT"));
            _fields.Add(new DataDictionaryAssistantField("sp_adjsvtr", "Reduce Turnover SD", "Reduce Turnover SD", FieldDataTypes.Boolean));
            _fields.Add(Field_sp_advance());
            // Six analysis slots, each a sequence column then a title column. Here the slot digit
            // sits in the middle of the name, so "sp_an1seq" sorts before "sp_an1titl" and before
            // "sp_an2seq".
            _fields.Add(new DataDictionaryAssistantField("sp_an1seq", "Analysis Seq. 1", "Analysis Seq. 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_an1titl", "Analysis Title 1", "Analysis Title 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_an2seq", "Analysis Seq. 2", "Analysis Seq. 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_an2titl", "Analysis Title 2", "Analysis Title 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_an3seq", "Analysis Seq. 3", "Analysis Seq. 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_an3titl", "Analysis Title 3", "Analysis Title 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_an4seq", "Analysis Seq. 4", "Analysis Seq. 4"));
            _fields.Add(new DataDictionaryAssistantField("sp_an4titl", "Analysis Title 4", "Analysis Title 4"));
            _fields.Add(new DataDictionaryAssistantField("sp_an5seq", "Analysis Seq. 5", "Analysis Seq. 5"));
            _fields.Add(new DataDictionaryAssistantField("sp_an5titl", "Analysis Title 5", "Analysis Title 5"));
            _fields.Add(new DataDictionaryAssistantField("sp_an6seq", "Analysis Seq. 6", "Analysis Seq. 6"));
            _fields.Add(new DataDictionaryAssistantField("sp_an6titl", "Analysis Title 6", "Analysis Title 6"));
            _fields.Add(new DataDictionaryAssistantField("sp_askletr", "Ask Rec Reset D/Lett", "Ask Rec Reset D/Lett", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_banknom", "Bank Nominal A/C", "Bank Nominal A/C"));
            _fields.Add(new DataDictionaryAssistantField("sp_cashinv", "Cash Invoices", "Cash Invoices", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_connect", "Update Connection", "Update Connection", FieldDataTypes.Boolean));
            _fields.Add(Field_sp_cost());
            // Three debtors letter texts typed Memo; the matching day counts follow as sp_dldays1
            // to sp_dldays3 and are typed Currency, as are most numeric settings in this table.
            _fields.Add(new DataDictionaryAssistantField("sp_debt1", "Debtors Letter 1", "Debtors Letter 1", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("sp_debt2", "Debtors Letter 2", "Debtors Letter 2", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("sp_debt3", "Debtors Letter 3", "Debtors Letter 3", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("sp_defcrlm", "Default Credit Limit", "Default Credit Limit", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_dhist", "Keep Debtors History", "Keep Debtors History", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_discnom", "Discount Nomianl A/C", "Discount Nomianl A/C"));
            _fields.Add(new DataDictionaryAssistantField("sp_dldays1", "Debtors Letter1 Days", "Debtors Letter1 Days", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_dldays2", "Debtors Letter2 Days", "Debtors Letter2 Days", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_dldays3", "Debtors Letter3 Days", "Debtors Letter3 Days", FieldDataTypes.Currency));
            // sp_dlmeth is built by a helper because it carries a two-entry shortlist; it sorts
            // after sp_dldays3.
            _fields.Add(Field_sp_dlmeth());
            _fields.Add(new DataDictionaryAssistantField("sp_exten", "Ext. Desc. Analysis", "Ext. Desc. Analysis", FieldDataTypes.Boolean));
            // Twelve Boolean cash refund flags. Four more twelve-slot groups follow the same 01 to
            // 12 numbering: refund CB types, then, further down, receipt cash flags, receipt CB
            // types, receipt descriptions, credit card refund flags and refund names.
            _fields.Add(new DataDictionaryAssistantField("sp_fcash01", "Cash Refund 1", "Cash Refund 1", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash02", "Cash Refund 2", "Cash Refund 2", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash03", "Cash Refund 3", "Cash Refund 3", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash04", "Cash Refund 4", "Cash Refund 4", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash05", "Cash Refund 5", "Cash Refund 5", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash06", "Cash Refund 6", "Cash Refund 6", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash07", "Cash Refund 7", "Cash Refund 7", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash08", "Cash Refund 8", "Cash Refund 8", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash09", "Cash Refund 9", "Cash Refund 9", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash10", "Cash Refund 10", "Cash Refund 10", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash11", "Cash Refund 11", "Cash Refund 11", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcash12", "Cash Refund 12", "Cash Refund 12", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty01", "Refund CB Type 1", "Refund CB Type 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty02", "Refund CB Type 2", "Refund CB Type 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty03", "Refund CB Type 3", "Refund CB Type 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty04", "Refund CB Type 4", "Refund CB Type 4"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty05", "Refund CB Type 5", "Refund CB Type 5"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty06", "Refund CB Type 6", "Refund CB Type 6"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty07", "Refund CB Type 7", "Refund CB Type 7"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty08", "Refund CB Type 8", "Refund CB Type 8"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty09", "Refund CB Type 9", "Refund CB Type 9"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty10", "Refund CB Type 10", "Refund CB Type 10"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty11", "Refund CB Type 11", "Refund CB Type 11"));
            _fields.Add(new DataDictionaryAssistantField("sp_fcbty12", "Refund CB Type 12", "Refund CB Type 12"));
            // Single settings that do not belong to a numbered group; each type is given
            // explicitly, apart from the plain text ones.
            _fields.Add(new DataDictionaryAssistantField("sp_fcstat", "EC Statement", "EC Statement", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_incdormant", "Include Dormant", "Include Dormant", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_letter", "Letter Minimum Value", "Letter Minimum Value", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_mrc", "Mandatory Reason Code", "Mandatory Reason Code", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_narr1", "Narrative 1", "Narrative 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_narr2", "Narrative 2", "Narrative 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_narr3", "Narrative 3", "Narrative 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_nlcoid", "Sales - Nominal Link", "Sales - Nominal Link"));
            _fields.Add(new DataDictionaryAssistantField("sp_opawarn", "Warn if Posting Non Current", "Warn if Posting Non Current", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_ovrbank", "Override Bank A/C", "Override Bank A/C", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_perdday", "Periods for Debtors Days", "Periods for Debtors Days", FieldDataTypes.Currency));
            // sp_period takes the constructor's default type, while the related day and retention
            // counts below are typed Currency.
            _fields.Add(new DataDictionaryAssistantField("sp_period", "Period", "Period"));
            // Receipt-side counterpart of the refund groups: twelve Boolean cash receipt flags
            // followed by twelve receipt CB types and twelve receipt descriptions.
            _fields.Add(new DataDictionaryAssistantField("sp_rcash01", "Cash Receipt 1", "Cash Receipt 1", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash02", "Cash Receipt 2", "Cash Receipt 2", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash03", "Cash Receipt 3", "Cash Receipt 3", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash04", "Cash Receipt 4", "Cash Receipt 4", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash05", "Cash Receipt 5", "Cash Receipt 5", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash06", "Cash Receipt 6", "Cash Receipt 6", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash07", "Cash Receipt 7", "Cash Receipt 7", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash08", "Cash Receipt 8", "Cash Receipt 8", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash09", "Cash Receipt 9", "Cash Receipt 9", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash10", "Cash Receipt 10", "Cash Receipt 10", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash11", "Cash Receipt 11", "Cash Receipt 11", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcash12", "Cash Receipt 12", "Cash Receipt 12", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty01", "Receipt CB Type 1", "Receipt CB Type 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty02", "Receipt CB Type 2", "Receipt CB Type 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty03", "Receipt CB Type 3", "Receipt CB Type 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty04", "Receipt CB Type 4", "Receipt CB Type 4"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty05", "Receipt CB Type 5", "Receipt CB Type 5"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty06", "Receipt CB Type 6", "Receipt CB Type 6"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty07", "Receipt CB Type 7", "Receipt CB Type 7"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty08", "Receipt CB Type 8", "Receipt CB Type 8"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty09", "Receipt CB Type 9", "Receipt CB Type 9"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty10", "Receipt CB Type 10", "Receipt CB Type 10"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty11", "Receipt CB Type 11", "Receipt CB Type 11"));
            _fields.Add(new DataDictionaryAssistantField("sp_rcbty12", "Receipt CB Type 12", "Receipt CB Type 12"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec01", "Receipt Desc. 1", "Receipt Desc. 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec02", "Receipt Desc. 2", "Receipt Desc. 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec03", "Receipt Desc. 3", "Receipt Desc. 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec04", "Receipt Desc. 4", "Receipt Desc. 4"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec05", "Receipt Desc. 5", "Receipt Desc. 5"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec06", "Receipt Desc. 6", "Receipt Desc. 6"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec07", "Receipt Desc. 7", "Receipt Desc. 7"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec08", "Receipt Desc. 8", "Receipt Desc. 8"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec09", "Receipt Desc. 9", "Receipt Desc. 9"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec10", "Receipt Desc. 10", "Receipt Desc. 10"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec11", "Receipt Desc. 11", "Receipt Desc. 11"));
            _fields.Add(new DataDictionaryAssistantField("sp_rec12", "Receipt Desc. 12", "Receipt Desc. 12"));
            // Three retention settings typed Currency; "retain" sorts before "retcred" and
            // "retzoom", which keeps the list order.
            _fields.Add(new DataDictionaryAssistantField("sp_retain", "Retain Periods", "Retain Periods", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_retcred", "Retain Credit", "Retain Credit", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_retzoom", "Retain Zoom", "Retain Zoom", FieldDataTypes.Currency));
            // Twelve Boolean credit card refund flags; "rfcrd" sorts before "rfd", so they come
            // before the refund names.
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd01", "Credit Cd Refund 1", "Credit Cd Refund 1", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd02", "Credit Cd Refund 2", "Credit Cd Refund 2", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd03", "Credit Cd Refund 3", "Credit Cd Refund 3", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd04", "Credit Cd Refund 4", "Credit Cd Refund 4", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd05", "Credit Cd Refund 5", "Credit Cd Refund 5", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd06", "Credit Cd Refund 6", "Credit Cd Refund 6", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd07", "Credit Cd Refund 7", "Credit Cd Refund 7", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd08", "Credit Cd Refund 8", "Credit Cd Refund 8", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd09", "Credit CD Refund 9", "Credit CD Refund 9", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd10", "Credit Cd Refund 10", "Credit Cd Refund 10", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd11", "Credit Cd Refund 11", "Credit Cd Refund 11", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfcrd12", "Credit Cd Refund 12", "Credit Cd Refund 12", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd01", "Refund Name 1", "Refund Name 1"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd02", "Refund Name 2", "Refund Name 2"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd03", "Refund Name 3", "Refund Name 3"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd04", "Refund Name 4", "Refund Name 4"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd05", "Refund Name 5", "Refund Name 5"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd06", "Refund Name 6", "Refund Name 6"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd07", "Refund Name 7", "Refund Name 7"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd08", "Refund Name 8", "Refund Name 8"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd09", "Refund Name 9", "Refund Name 9"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd10", "Refund Name 10", "Refund Name 10"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd11", "Refund Name 11", "Refund Name 11"));
            _fields.Add(new DataDictionaryAssistantField("sp_rfd12", "Refund Name 12", "Refund Name 12"));
            // Two settlement discount slots, each a days column then a percentage column, all
            // typed Currency.
            _fields.Add(new DataDictionaryAssistantField("sp_set1day", "Sett. Disc. Days 1", "Sett. Disc. Days 1", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_set1pct", "Sett. Disc. Perc 1", "Sett. Disc. Perc 1", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_set2day", "Sett. Disc. Perc 2", "Sett. Disc. Perc 2", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_set2pct", "Sett. Disc. Perc 2", "Sett. Disc. Perc 2", FieldDataTypes.Currency));
            // sp_slcntr, sp_statcr and sp_zero below are the Yes/No shortlist fields; each comes
            // from its own helper and sits in its alphabetical position.
            _fields.Add(Field_sp_slcntr());
            _fields.Add(new DataDictionaryAssistantField("sp_specrtn", "Special Process", "Special Process"));
            _fields.Add(Field_sp_statcr());
            _fields.Add(new DataDictionaryAssistantField("sp_statzro", "Statement Zero", "Statement Zero", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_woffnm", "Write Off NL A/C", "Write Off NL A/C"));
            _fields.Add(new DataDictionaryAssistantField("sp_wretro", "Warn Retrospective", "Warn Retrospective", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("sp_writoff", "Write Off desc.", "Write Off desc."));
            _fields.Add(new DataDictionaryAssistantField("sp_xchange", "Exch.P/L Name", "Exch.P/L Name"));
            _fields.Add(new DataDictionaryAssistantField("sp_xchgnom", "Exch.P/L Nominal A/C", "Exch.P/L Nominal A/C"));
            _fields.Add(Field_sp_zero());
            // The integer state column is added last because "state" sorts after every "sp_" name.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }

        /// <summary>
        /// Builds a Currency-typed field whose shortlist has two entries keyed by the strings "0"
        /// and "1". Each shortlist value takes the key first, then a name with no spaces, then two
        /// display strings that are identical for every entry in this table.
        /// </summary>
        private DataDictionaryAssistantField Field_sp_adjsvmt()
        {
            var f = new DataDictionaryAssistantField("sp_adjsvmt", "SD VAT Adj. Method", "SD VAT Adj. Method", FieldDataTypes.Currency);
            // Key "0" covers both the credit note method and the not-applicable case, so those two
            // meanings share one stored value.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "CreditNoteNA", "Credit Note /  Not Applicable","Credit Note /  Not Applicable"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "VATAdjustmentDisc", "VAT Adjustment / Discount","VAT Adjustment / Discount"));
            return f;
        }

        /// <summary>
        /// Builds a text field with no type argument and a three-entry Yes/No shortlist. Both the
        /// empty string and "N" map to No, so a blank column reads as No; the blank entry's name is
        /// lowercase "no", so its name differs from the "N" entry's.
        /// </summary>
        private DataDictionaryAssistantField Field_sp_advance()
        {
            var f = new DataDictionaryAssistantField("sp_advance", "Advanced", "Advanced");
            // The empty-string key is listed first, ahead of "N" and "Y". Any code that reads the
            // shortlist in order sees it first.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes","Yes"));
            return f;
        }

        /// <summary>
        /// Same three-entry Yes/No shortlist as sp_advance, with the same keys, names and display
        /// text, on the sp_cost column.
        /// </summary>
        private DataDictionaryAssistantField Field_sp_cost()
        {
            var f = new DataDictionaryAssistantField("sp_cost", "Cost of Sale", "Cost of Sale");
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes","Yes"));
            return f;
        }

        /// <summary>
        /// Currency-typed field with entries keyed "1" and "2" for by period and by due date. No
        /// entry is keyed "0" or empty, so any other stored value has no shortlist text from this
        /// field.
        /// </summary>
        private DataDictionaryAssistantField Field_sp_dlmeth()
        {
            var f = new DataDictionaryAssistantField("sp_dlmeth", "Debtors Ltr 1 Method", "Debtors Ltr 1 Method", FieldDataTypes.Currency);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "ByPeriod", "By Period","By Period"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "ByDueDate", "By Due Date","By Due Date"));
            return f;
        }

        /// <summary>
        /// Same Yes/No shortlist pattern as sp_advance and sp_cost, applied to the sp_slcntr
        /// column.
        /// </summary>
        private DataDictionaryAssistantField Field_sp_slcntr()
        {
            var f = new DataDictionaryAssistantField("sp_slcntr", "Use Anal Code for CC", "Use Anal Code for CC");
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes","Yes"));
            return f;
        }

        /// <summary>
        /// Same Yes/No shortlist pattern, applied to sp_statcr. The neighbouring sp_statzro is a
        /// plain Boolean field with no shortlist.
        /// </summary>
        private DataDictionaryAssistantField Field_sp_statcr()
        {
            var f = new DataDictionaryAssistantField("sp_statcr", "Statement Credit", "Statement Credit");
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes","Yes"));
            return f;
        }

        /// <summary>
        /// Same Yes/No shortlist pattern again, for sp_zero. It is the last helper-built field and
        /// is added just before the state column.
        /// </summary>
        private DataDictionaryAssistantField Field_sp_zero()
        {
            var f = new DataDictionaryAssistantField("sp_zero", "Zero Balances", "Zero Balances");
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No","No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes","Yes"));
            return f;
        }

    }
}
