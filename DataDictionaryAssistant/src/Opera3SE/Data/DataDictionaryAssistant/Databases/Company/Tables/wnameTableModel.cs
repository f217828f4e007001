/*
 * Describes the payroll employee table "wname" to the data dictionary: its module, caption,
 * availability flags, its columns and the joins that link it to other tables. The column list is
 * built only when Fields is first read. It comes from plain field entries plus private factory
 * methods that attach shortlists of coded values to the columns whose stored codes stand for named
 * options. Because the constructor and AddJoin are internal, only code in the same assembly can
 * create the model with its owning database and then hand it joins. ParentJoins and ChildJoins
 * then split those joins by which side of each join this table sits on.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Implements IDataDictionaryTable mostly through explicit interface members, so apart from
    /// Fields the metadata can only be read through an IDataDictionaryTable reference, not through
    /// a variable typed as WnameTableModel. The module, caption, table name and flags are
    /// constants, so every instance reports the same values whichever database it belongs to.
    /// </summary>
    public class WnameTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, and Fields treats null as "not built yet". If
        /// this were ever set to an empty list instead of null, InitialiseFieldList would never run
        /// and the table would report no columns.
        /// </summary>
        private List<IDataDictionaryField> _fields = null;
        /// <summary>
        /// Holds the database passed to the constructor, unchanged and unchecked. If the
        /// constructor receives null, Database returns null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join given to AddJoin, in the order received. It is created at declaration
        /// so AddJoin and all three join properties can use it before any join exists, and they
        /// then see an empty list rather than null.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The only interface member exposed publicly on the class, so callers can list the columns
        /// without casting to IDataDictionaryTable.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the column list, and later reads reuse the list already
                // built instead of rebuilding it.
                if (_fields == null) InitialiseFieldList();

                // AsReadOnly wraps the existing list rather than copying it. Each call returns a
                // new wrapper, but every wrapper shows the same entries in the order
                // InitialiseFieldList added them.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Returns the database stored by the constructor. Nothing in this class changes it
        /// afterwards.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Keeps the joins in which this table is the child, which are the joins that lead up to a
        /// parent table. The comparison is between references: with join A (parent wname, child X)
        /// and join B (parent Y, child wname), ParentJoins is [B]. ToList takes a snapshot, so
        /// joins added after a read do not show up in a result already taken.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The mirror of ParentJoins: it keeps the joins whose parent side is this table. In the
        /// example above, ChildJoins is [A]. A join that names this table as both parent and child
        /// passes both filters and so appears in both lists.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Unlike the two filtered views, this returns the live list itself. Joins added later
        /// through AddJoin show up in a result taken earlier, and every join appears here whichever
        /// side this table is on.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        /// <summary>
        /// Names the module this table belongs to. The value is fixed and does not depend on the
        /// database passed in.
        /// </summary>
        string IDataDictionaryTable.Module => "Payroll";

        /// <summary>
        /// The short code for the module. Most column names below begin with its lower-case letter,
        /// in the wl_ and wn_ groups.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode => "W";

        /// <summary>
        /// The display label for the table. TableName gives the name the columns belong to, so the
        /// two serve different purposes and can differ.
        /// </summary>
        string IDataDictionaryTable.Caption => "Employees";

        /// <summary>
        /// The name of the table that every column name listed in InitialiseFieldList belongs to.
        /// </summary>
        string IDataDictionaryTable.TableName => "wname";

        /// <summary>
        /// Always true for this table. There is no condition on the database or on the joins.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => true;

        /// <summary>
        /// Also a constant true, so both availability flags always agree for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// Internal, so only code in the same assembly can create the model. It does no work beyond
        /// storing the database; the column list is left for the first read of Fields, and joins
        /// arrive later through AddJoin.
        /// </summary>
        internal WnameTableModel(IDataDictionaryDatabase parentDatabase)
            :base()
        {
            // Stored as passed; a null argument is not rejected here.
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends the join with no duplicate check and no check that the join involves this table.
        /// Adding the same join twice makes it appear twice in Joins, and twice in ParentJoins or
        /// ChildJoins as well. Adding a join where this table is on neither side puts it in Joins
        /// only.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Order is kept, so Joins lists joins in the order they were added, and the filtered
            // views keep that relative order.
            _joins.Add(join);
        }

        /// <summary>
        /// Builds the complete column list in one pass and is called only from Fields while _fields
        /// is null. The entries run in alphabetical order of column name, and that order is the
        /// order Fields returns. Most columns are built inline from a name, two identical label
        /// strings and a data type. Columns with coded values come from the Field_ methods below
        /// instead, and are placed at their alphabetical position so the overall ordering holds.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigns a fresh list before any Add, so every entry added below goes into the list
            // that Fields returns.
            this._fields = new List<IDataDictionaryField>();

                        // Creation and modification stamps are typed Date, like the other date
                        // columns in this table.
                        this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            

                        // datemodified is added directly after datecreated because the list is in
                        // alphabetical order, not grouped by meaning.
                        this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            

                        // Typed Boolean, so it is listed as a flag rather than as a coded Text
                        // value with a shortlist.
                        this._fields.Add(new DataDictionaryAssistantField("hr_onlyper", "Only Personnel Flag", "Only Personnel Flag", FieldDataTypes.Boolean));
            

                        // The only column in this table typed Guid.
                        this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            

                        // Typed Text even though its label calls it an ID; the data type follows
                        // the column, not the label.
                        this._fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Text));
            

                        // Amendment and creation stamps come in three parts. The dates are typed
                        // Date, while the matching times and users are typed Text, because no time
                        // type is used anywhere in this list.
                        this._fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            

                        // The amendment time is held as Text, not as a Date or Decimal value.
                        this._fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            

                        // The creation columns match the amendment columns: the date is typed Date
                        // and the time and user are typed Text.
                        this._fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            

                        this._fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            

                        // The only column typed Integer. Other whole-number-looking values such as
                        // cheque numbers and periods are typed Decimal.
                        this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
            

                        // Starts the wl_ group. Nearly all of its columns are Decimal amounts or
                        // counts whose labels end in TP or TDTP. The exceptions are the Boolean
                        // flags wl_holip and wl_ssppayb and the Date columns wl_piwend, wl_piwst
                        // and wl_sspdate.
                        this._fields.Add(new DataDictionaryAssistantField("wl_abstp", "TP Abs Days", "TP Abs Days", FieldDataTypes.Decimal));
            

                        // Many wl_ columns have a wn_ counterpart with the same suffix. Here
                        // wn_adpaytd carries the To-Date label for the same quantity.
                        this._fields.Add(new DataDictionaryAssistantField("wl_adpaytd", "Total Additional Pay TDTP", "Total Additional Pay TDTP", FieldDataTypes.Decimal));
            

                        // wl_aeql, wl_aern and wl_aetr pair with wn_aeql, wn_aern and wn_aetr,
                        // whose labels read LP where these read TP.
                        this._fields.Add(new DataDictionaryAssistantField("wl_aeql", "Qual. AE Earn. TP", "Qual. AE Earn. TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_aern", "AE Earn. TP", "AE Earn. TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_aetr", "AE Trig. Earn. TP", "AE Trig. Earn. TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_asppado", "ShPP Adopt TDTP", "ShPP Adopt TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_asppbrt", "ShPP Birth TDTP", "ShPP Birth TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_class1a", "Class 1A NIC TDTP", "Class 1A NIC TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_cnoni", "TP C/O NI", "TP C/O NI", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_compee", "TP EES COMP", "TP EES COMP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_comper", "TP ERS COMP", "TP ERS COMP", FieldDataTypes.Decimal));
            

                        // The NI amounts come in employee and employer pairs: wl_eeni with
                        // wl_erni, and wl_eeniadj with wl_erniadj.
                        this._fields.Add(new DataDictionaryAssistantField("wl_eeni", "TP EES NI", "TP EES NI", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_eeniadj", "EE's NI Adjustment TP", "EE's NI Adjustment TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_erni", "TP ERS NI", "TP ERS NI", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_erniadj", "ER's NI Adjustment TP", "ER's NI Adjustment TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_frpaytd", "Total Free Pay To-Date TP", "Total Free Pay To-Date TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_grosstd", "Total Gross Pay TPTD", "Total Gross Pay TPTD", FieldDataTypes.Decimal));
            

                        // A Boolean in the middle of the Decimal wl_ columns. The type is chosen
                        // per column, not per group.
                        this._fields.Add(new DataDictionaryAssistantField("wl_holip", "Holiday days flag", "Holiday days flag", FieldDataTypes.Boolean));
            

                        // Holiday days are held as Decimal, so part days can be stored.
                        this._fields.Add(new DataDictionaryAssistantField("wl_holtp", "TP Holidays", "TP Holidays", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_ktax", "Tax Not Deducted", "Tax Not Deducted", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_net", "TP Net Pay", "TP Net Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_nieco", "TP C/O NIable Pay", "TP C/O NIable Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_nien", "TP NIable Pay", "TP NIable Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_niereft", "EE NI Refund TP", "EE NI Refund TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_nintx", "NI Only Items", "NI Only Items", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_nnpn", "Not Net Pay Pen TP", "Not Net Pay Pen TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_nonstnt", "Non-Stat Ded TP", "Non-Stat Ded TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_pen", "TP Pension", "TP Pension", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_penbl", "TP Pensionable", "TP Pensionable", FieldDataTypes.Decimal));
            

                        // The two PIW dates are listed end first because wl_piwend sorts before
                        // wl_piwst.
                        this._fields.Add(new DataDictionaryAssistantField("wl_piwend", "PIW End Date TDTP", "PIW End Date TDTP", FieldDataTypes.Date));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_piwst", "PIW Start Date TDTP", "PIW Start Date TDTP", FieldDataTypes.Date));
            

                        // The Post Grad and Student Loan carry-forward columns are Decimal, like
                        // the wn_plbfwd and wn_slbfwd brought-forward columns they pair with
                        // further down.
                        this._fields.Add(new DataDictionaryAssistantField("wl_plcfwd", "Post Grad C/fwd", "Post Grad C/fwd", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_pltp", "Post Grad TP", "Post Grad TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_pyaftst", "Pay After Stat Ded TP", "Pay After Stat Ded TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_pyntxni", "Pay No Tax or NI TP", "Pay No Tax or NI TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_roundcf", "Rounding C/Fwd", "Rounding C/Fwd", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_sap", "SAP TDTP", "SAP TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_slcfwd", "Student Loan C/fwd", "Student Loan C/fwd", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_sltp", "Student Loan TP", "Student Loan TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_snlp", "SNCP TDTP", "SNCP TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_spbp", "SPBP TDTP", "SPBP TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_sppadop", "SPP Adoption TDTP", "SPP Adoption TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_sppbrth", "SPP Birth TDTP", "SPP Birth TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_sspable", "SSPable Pay", "SSPable Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_sspavg", "SSP Avg. Earn. TDTP", "SSP Avg. Earn. TDTP", FieldDataTypes.Decimal));
            

                        // One of the three Date columns in the wl_ group. The others are the PIW
                        // start and end dates.
                        this._fields.Add(new DataDictionaryAssistantField("wl_sspdate", "TP Last SSP Date", "TP Last SSP Date", FieldDataTypes.Date));
            

                        // Boolean, although its wn_ counterpart wn_ssppayb keeps the same label
                        // with TD in place of TDTP.
                        this._fields.Add(new DataDictionaryAssistantField("wl_ssppayb", "SSP Paybl. PIW TDTP", "SSP Paybl. PIW TDTP", FieldDataTypes.Boolean));
            

                        // Weeks of SSP are held as Decimal rather than Integer.
                        this._fields.Add(new DataDictionaryAssistantField("wl_sspwks", "No. Wks SSP TDTP", "No. Wks SSP TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tax", "TP Tax", "TP Tax", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tgrspay", "TDTP Taxable Pay", "TDTP Taxable Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tniee", "EEs NI TDTP", "EEs NI TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tnier", "ERs NI TDTP", "ERs NI TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tniern", "NI'able Earnings TDTP", "NI'able Earnings TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totabs", "TDTP Abs Days", "TDTP Abs Days", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totbft", "Benf. Taxed TDTP", "Benf. Taxed TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totchrt", "TDTP Charity Paid", "TDTP Charity Paid", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tothol", "TDTP Holiday", "TDTP Holiday", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totnnpn", "Not Net Pay Pen TDTP", "Not Net Pay Pen TDTP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totpay", "TP Gross Pay", "TP Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totpenl", "TDTP Pensionable", "TDTP Pensionable", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totpens", "TDTP Pension Paid", "TDTP Pension Paid", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totsmp", "TDTP SMP Received", "TDTP SMP Received", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totsspd", "TDTP SSP Days", "TDTP SSP Days", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_totsspr", "TDTP SSP Received", "TDTP SSP Received", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tottax", "TDTP Tax Paid", "TDTP Tax Paid", FieldDataTypes.Decimal));
            

                        // The four "Ern up to" columns are Decimal amounts, listed in alphabetical
                        // order of column name rather than by threshold.
                        this._fields.Add(new DataDictionaryAssistantField("wl_tplee", "Ern up to LEL TP", "Ern up to LEL TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tptee", "Ern up to THR TP", "Ern up to THR TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tptua", "Ern up to UAP TP", "Ern up to UAP TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_tptue", "Ern up to UEL TP", "Ern up to UEL TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_trvpym", "Total Triv. Comm. Pay TP", "Total Triv. Comm. Pay TP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_txb", "TP Taxable Pay", "TP Taxable Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wl_txrfwt", "Tax Refund withheld TDTP", "Tax Refund withheld TDTP", FieldDataTypes.Decimal));
            

                        // The last wl_ column; the wn_ group follows straight after.
                        this._fields.Add(new DataDictionaryAssistantField("wl_waitday", "No. Wait. Days TDTP", "No. Wait. Days TDTP", FieldDataTypes.Decimal));
            

                        // Starts the wn_ group, which holds the per-employee details and to-date
                        // values. The five address lines are separate Text columns numbered 1 to
                        // 5, with no combined address column.
                        this._fields.Add(new DataDictionaryAssistantField("wn_addrs1", "Address Line 1", "Address Line 1", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_addrs2", "Address Line 2", "Address Line 2", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_addrs3", "Address Line 3", "Address Line 3", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_addrs4", "Address Line 4", "Address Line 4", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_addrs5", "Address Line 5", "Address Line 5", FieldDataTypes.Text));
            

                        // wn_adpaytd pairs with wl_adpaytd, which keeps the same label with TDTP
                        // in place of To-Date.
                        this._fields.Add(new DataDictionaryAssistantField("wn_adpaytd", "Total Additional Pay To-Date", "Total Additional Pay To-Date", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_aeql", "Qual. AE Earn. LP", "Qual. AE Earn. LP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_aern", "AE Earn. LP", "AE Earn. LP", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_aetr", "AE Trig. Earn. LP", "AE Trig. Earn. LP", FieldDataTypes.Decimal));
            

                        // Amounts from a previous employment are held as Decimal and sit next to
                        // Text columns such as the tax code and office references from that
                        // employment.
                        this._fields.Add(new DataDictionaryAssistantField("wn_agrsprv", "Pay as Shown on P45", "Pay as Shown on P45", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_annpen", "Annual Pension", "Annual Pension", FieldDataTypes.Decimal));
            

                        // Boolean flags in this group are plain fields; only columns holding
                        // letter or digit codes get a Field_ factory with a shortlist.
                        this._fields.Add(new DataDictionaryAssistantField("wn_aprn", "Apprentice", "Apprentice", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_asppado", "ShPP Adopt TD", "ShPP Adopt TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_asppbrt", "ShPP Birth TD", "ShPP Birth TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ataxprv", "Tax as Shown on P45", "Tax as Shown on P45", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_atpycd", "Autopay Code", "Autopay Code", FieldDataTypes.Text));
            

                        // Bank account number, sort code and B/S roll number are all typed Text.
                        this._fields.Add(new DataDictionaryAssistantField("wn_bankacn", "Bank Account Number", "Bank Account Number", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_birth", "Birth Date", "Birth Date", FieldDataTypes.Date));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_bksort", "Bank Sort Code", "Bank Sort Code", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_bsref", "B/S Roll No.", "B/S Roll No.", FieldDataTypes.Text));
            

                        // Typed Decimal even though its label is a number that is not added up
                        // like an amount.
                        this._fields.Add(new DataDictionaryAssistantField("wn_chqno", "Cheque Number", "Cheque Number", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_class1a", "Class 1A NIC TD", "Class 1A NIC TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_cntryad", "Country of Address", "Country of Address", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_cstcde", "Dept/Cost Code", "Dept/Cost Code", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_decease", "Deceased", "Deceased", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_dirapp", "Appropriate Personal Pension", "Appropriate Personal Pension", FieldDataTypes.Boolean));
            

                        // The first column built by a factory method. It sits between wn_dirapp
                        // and wn_dirctr's neighbour wn_dirdtap, so the list stays alphabetical
                        // even though the entry is built elsewhere.
                        this._fields.Add(Field_wn_dirctr());

                        this._fields.Add(new DataDictionaryAssistantField("wn_dirdtap", "Directors Date of Appointment", "Directors Date of Appointment", FieldDataTypes.Date));
            

                        // A period number stored as Decimal, like the other period and count
                        // columns in this table.
                        this._fields.Add(new DataDictionaryAssistantField("wn_dirstpd", "Dir.Start Period", "Dir.Start Period", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_dpschg", "DPS Change TP", "DPS Change TP", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_eeacom", "EEA or Common Ind", "EEA or Common Ind", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_epm6", "EPM6 Ind", "EPM6 Ind", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_flexpen", "Flex. Pen. Access", "Flex. Pen. Access", FieldDataTypes.Boolean));
            

                        // Forenames, surname and title are separate Text columns. wn_surname and
                        // wn_title appear much further down because of the alphabetical ordering.
                        this._fields.Add(new DataDictionaryAssistantField("wn_forenam", "Forenames", "Forenames", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_fpss", "1st FPS Submitted", "1st FPS Submitted", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_freep", "Freeport Relief", "Freeport Relief", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_frpaytd", "Total Free Pay To-Date", "Total Free Pay To-Date", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_grosstd", "Total Gross Pay TD", "Total Gross Pay TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_group", "Group", "Group", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_grsprv", "Gross Pay Prev. Emp.", "Gross Pay Prev. Emp.", FieldDataTypes.Decimal));
            

                        // Holiday averages and entitlement are Decimal. The holiday indicators
                        // just below are Text and have no shortlist.
                        this._fields.Add(new DataDictionaryAssistantField("wn_holav", "13 Week Average Pay", "13 Week Average Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_holent", "Holiday Entitlement", "Holiday Entitlement", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_holidlp", "Hol.Last Period", "Hol.Last Period", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_holidtp", "Hol.Indicator", "Hol.Indicator", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_holpayd", "Hol. Avg. Days", "Hol. Avg. Days", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_hrswrk", "Hours Worked", "Hours Worked", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_irregpy", "Irregular Payment", "Irregular Payment", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_izenr", "IZENR Relief", "IZENR Relief", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_job", "Default Nominal Department", "Default Nominal Department", FieldDataTypes.Text));
            

                        // Four numbered key columns, all Text with no shortlist.
                        this._fields.Add(new DataDictionaryAssistantField("wn_key1", "Key 1 Field", "Key 1 Field", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_key2", "Key 2 Field", "Key 2 Field", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_key3", "Key 3 Field", "Key 3 Field", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_key4", "Key 4 Field", "Key 4 Field", FieldDataTypes.Text));
            

                        // Late PAYE reason comes from Field_wn_latersn so that its letter codes
                        // carry named options.
                        this._fields.Add(Field_wn_latersn());

                        this._fields.Add(new DataDictionaryAssistantField("wn_leavdt", "Leave Date", "Leave Date", FieldDataTypes.Date));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_lelval", "Lower Earnings Limit", "Lower Earnings Limit", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_llump", "Last Lump Sum Type", "Last Lump Sum Type", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_lump", "Lump Sum Types This Year", "Lump Sum Types This Year", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_lvdtprv", "Leave Date Prev. emp.", "Leave Date Prev. emp.", FieldDataTypes.Date));
            

                        // Leaver status comes from a factory because its single-letter codes map
                        // to named states; the leaver period and flag that follow are plain
                        // fields.
                        this._fields.Add(Field_wn_lvr());

                        this._fields.Add(new DataDictionaryAssistantField("wn_lvrpd", "Lvr.Period", "Lvr.Period", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_lvrtp", "Lvr.Set Curr.Prd", "Lvr.Set Curr.Prd", FieldDataTypes.Boolean));
            

                        // The only column typed Memo in this table.
                        this._fields.Add(new DataDictionaryAssistantField("wn_memo", "Memo", "Memo", FieldDataTypes.Memo));
            

                        // Built by Field_wn_new, which gives both a blank value and "N" the
                        // caption No.
                        this._fields.Add(Field_wn_new());

                        this._fields.Add(new DataDictionaryAssistantField("wn_niadj", "NI Adjusted This Tax Year", "NI Adjusted This Tax Year", FieldDataTypes.Boolean));
            

                        // The NI code is Text with no shortlist, unlike the Taxpayer code handled
                        // by Field_wn_stcde.
                        this._fields.Add(new DataDictionaryAssistantField("wn_nicde", "NI Code", "NI Code", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ninum", "Nat.Ins.No.", "Nat.Ins.No.", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_nire", "Northern Ireland EE", "Northern Ireland EE", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_occpen", "Occ. Pen or Annuity", "Occ. Pen or Annuity", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_offpay", "Off-payroll worker", "Off-payroll worker", FieldDataTypes.Boolean));
            

                        // Override flag from Field_wn_ovride, with letter codes for neither, both,
                        // tax only and NI only.
                        this._fields.Add(Field_wn_ovride());

                        this._fields.Add(new DataDictionaryAssistantField("wn_p11d", "Flag for csv file", "Flag for csv file", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_p45", "P45 Done", "P45 Done", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_p453", "P45(3) Produced", "P45(3) Produced", FieldDataTypes.Boolean));
            

                        // Field_wn_p45sprv and Field_wn_p46sprv both produce Decimal columns whose
                        // shortlist codes are digits written as strings.
                        this._fields.Add(Field_wn_p45sprv());

                        this._fields.Add(new DataDictionaryAssistantField("wn_p46", "P46/Pen/Expat Produced", "P46/Pen/Expat Produced", FieldDataTypes.Boolean));
            

                        this._fields.Add(Field_wn_p46sprv());

                        this._fields.Add(new DataDictionaryAssistantField("wn_passno", "Passport No.", "Passport No.", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_payee", "Payee", "Payee", FieldDataTypes.Text));
            

                        // Pay frequency comes from Field_wn_payfrq. Its codes mix digits and
                        // letters, and a blank value has its own Not Paid entry.
                        this._fields.Add(Field_wn_payfrq());

                        this._fields.Add(new DataDictionaryAssistantField("wn_pcels", "Pen Comm Excess", "Pen Comm Excess", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_pendb", "Pen. Death Benefit", "Pen. Death Benefit", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_pensih", "Pen. Serious Ill Health", "Pen. Serious Ill Health", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_piwend", "PIW End Date TD", "PIW End Date TD", FieldDataTypes.Date));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_piwst", "PIW Start Date TD", "PIW Start Date TD", FieldDataTypes.Date));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_plbfwd", "Post Grad B/Fwd", "Post Grad B/Fwd", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_plflag", "Post Grad Loan", "Post Grad Loan", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_powpc", "Place Of Work", "Place Of Work", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_prevref", "Prv Prd EE Ref", "Prv Prd EE Ref", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_prof", "Profile Number", "Profile Number", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_project", "Default Nominal Project", "Default Nominal Project", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_prvtxcd", "Tax Code At Prev Period", "Tax Code At Prev Period", FieldDataTypes.Text));
            

                        // Built by Field_wn_prvwk1, one of several Y/N columns that give a blank
                        // value the same caption as "N".
                        this._fields.Add(Field_wn_prvwk1());

                        this._fields.Add(new DataDictionaryAssistantField("wn_pssdept", "PWX Department Code", "PWX Department Code", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_psspy", "PSS Payslip Only", "PSS Payslip Only", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_pstcde", "Post Code", "Post Code", FieldDataTypes.Text));
            

                        // Retention indicator from Field_wn_pwxretn, typed Decimal with digit
                        // codes 0 to 2.
                        this._fields.Add(Field_wn_pwxretn());

                        this._fields.Add(new DataDictionaryAssistantField("wn_pyaftlv", "Pay After Leave", "Pay After Leave", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_pynoni", "Pen. Pay to Non-Indv", "Pen. Pay to Non-Indv", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_rcntbrv", "Recently Bereaved", "Recently Bereaved", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ref", "Employee Reference", "Employee Reference", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_reqp11d", "P11D Required", "P11D Required", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_roundbf", "Rounding B/Fwd", "Rounding B/Fwd", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_sals", "Stand Alone Lump Sum", "Stand Alone Lump Sum", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_sap", "SAP TD", "SAP TD", FieldDataTypes.Decimal));
            

                        // The SCON suffix runs one ahead of the caption: scon1 is Current, scon2
                        // is Previous SCON 1, scon3 is Previous SCON 2 and scon4 is Previous SCON
                        // 3.
                        this._fields.Add(new DataDictionaryAssistantField("wn_scon1", "Current SCON", "Current SCON", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_scon2", "Previous SCON 1", "Previous SCON 1", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_scon3", "Previous SCON 2", "Previous SCON 2", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_scon4", "Previous SCON 3", "Previous SCON 3", FieldDataTypes.Text));
            

                        // Built by Field_wn_sex. Its shortlist has no entry for a blank code,
                        // unlike the other Text shortlists in this class.
                        this._fields.Add(Field_wn_sex());

                        this._fields.Add(new DataDictionaryAssistantField("wn_slbfwd", "Student Loan B/fwd", "Student Loan B/fwd", FieldDataTypes.Decimal));
            

                        // The loan-plan flags are Boolean. The column without a digit, wn_slflag,
                        // has the caption Plan 1, and the digit in the other names matches the
                        // plan number in their captions.
                        this._fields.Add(new DataDictionaryAssistantField("wn_slflag", "Student Loan Plan 1", "Student Loan Plan 1", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_slflag2", "Student Loan Plan 2", "Student Loan Plan 2", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_slflag4", "Student loan plan 4", "Student loan plan 4", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_slflag5", "Student Loan Plan 5", "Student Loan Plan 5", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_snapsho", "Employee Snapshot Filename", "Employee Snapshot Filename", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_snlp", "SNCP TD", "SNCP TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_spbp", "SPBP TD", "SPBP TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_sppadop", "SPP Adoption TD", "SPP Adoption TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_sppbrth", "SPP Birth TD", "SPP Birth TD", FieldDataTypes.Decimal));
            

                        // Eight numbered gross-pay columns used for SSP calculation, all Decimal,
                        // numbered 1 to 8 in both name and caption.
                        this._fields.Add(new DataDictionaryAssistantField("wn_ssp1", "SSP 1 Calc Gross Pay", "SSP 1 Calc Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssp2", "SSP 2 Calc Gross Pay", "SSP 2 Calc Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssp3", "SSP 3 Calc Gross Pay", "SSP 3 Calc Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssp4", "SSP 4 Calc Gross Pay", "SSP 4 Calc Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssp5", "SSP 5 Calc Gross Pay", "SSP 5 Calc Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssp6", "SSP 6 Calc Gross Pay", "SSP 6 Calc Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssp7", "SSP 7 Calc Gross Pay", "SSP 7 Calc Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssp8", "SSP 8 Calc Gross Pay", "SSP 8 Calc Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_sspavg", "SSP Avg. Earn. TD", "SSP Avg. Earn. TD", FieldDataTypes.Decimal));
            

                        // Labelled LP, while wl_sspdate is labelled TP; both are Date columns.
                        this._fields.Add(new DataDictionaryAssistantField("wn_sspdate", "LP Last SSP Date", "LP Last SSP Date", FieldDataTypes.Date));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssplnkl", "SSP Link Lett. Start", "SSP Link Lett. Start", FieldDataTypes.Date));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssppayb", "SSP Paybl. PIW TD", "SSP Paybl. PIW TD", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_ssprate", "SSP Rate", "SSP Rate", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_sspwks", "No. Wks SSP TD", "No. Wks SSP TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_startdt", "Start Date", "Start Date", FieldDataTypes.Date));
            

                        // Taxpayer status from Field_wn_stcde, where a blank value is the Rest of
                        // UK option.
                        this._fields.Add(Field_wn_stcde());

                        this._fields.Add(new DataDictionaryAssistantField("wn_surname", "Surname", "Surname", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_taxcde", "Tax Code", "Tax Code", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_taxprv", "Tax Paid  Prev. Emp.", "Tax Paid  Prev. Emp.", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_tgrspay", "TD Taxable Pay", "TD Taxable Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_title", "Title", "Title", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_tniee", "EEs NI To-Date", "EEs NI To-Date", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_tnier", "ERs NI To-Date", "ERs NI To-Date", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_tniern", "NI'able Earnings To-Date", "NI'able Earnings To-Date", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totabs", "TD Abs Days", "TD Abs Days", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totbft", "Benf. Taxed TD", "Benf. Taxed TD", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totchrt", "TD Charity Paid", "TD Charity Paid", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_tothol", "TD Holiday Days", "TD Holiday Days", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totnnpn", "Not Net Pay Pen TD", "Not Net Pay Pen TD", FieldDataTypes.Decimal));
            

                        // Shares its caption with wl_totpay, so the caption alone does not tell
                        // the two columns apart; the column name does.
                        this._fields.Add(new DataDictionaryAssistantField("wn_totpay", "TP Gross Pay", "TP Gross Pay", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totpenl", "TD Pensionable", "TD Pensionable", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totpens", "TD Pension Paid", "TD Pension Paid", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totsmp", "TD SMP Received", "TD SMP Received", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totsspd", "TD SSP Days", "TD SSP Days", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_totsspr", "TD SSP Received", "TD SSP Received", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_tottax", "TD Tax Paid", "TD Tax Paid", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_trdisp", "Employee on trade dispue", "Employee on trade dispue", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_txcdprv", "Final Tax Code Prev. Emp.", "Final Tax Code Prev. Emp.", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_txnoprv", "Office No. Prev Emp.", "Office No. Prev Emp.", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_txrfprv", "Office Ref Prev. Emp.", "Office Ref Prev. Emp.", FieldDataTypes.Text));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_txrfwt", "Tax Refund withheld To-date", "Tax Refund withheld To-date", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_uelval", "U.E.Limit", "U.E.Limit", FieldDataTypes.Decimal));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_unpabs", "Unpaid Absence", "Unpaid Absence", FieldDataTypes.Boolean));
            

                        this._fields.Add(new DataDictionaryAssistantField("wn_vt1st", "Veteran first day", "Veteran first day", FieldDataTypes.Date));
            

                        // Built by Field_wn_w1m1prv. The column that follows it alphabetically,
                        // wn_waitday, is a plain Decimal count.
                        this._fields.Add(Field_wn_w1m1prv());

                        this._fields.Add(new DataDictionaryAssistantField("wn_waitday", "No. Wait. Days TD", "No. Wait. Days TD", FieldDataTypes.Decimal));
            

                        // Built by Field_wn_wk1flg, the same Y/N pattern as wn_new and wn_prvwk1.
                        this._fields.Add(Field_wn_wk1flg());

                        this._fields.Add(new DataDictionaryAssistantField("wn_wmnoprv", "Wk/Mth No Prev. Emp.", "Wk/Mth No Prev. Emp.", FieldDataTypes.Decimal));
            

                        // The last column in the list. Its factory returns a Decimal field whose
                        // codes 0 and 1 map to W and M.
                        this._fields.Add(Field_wn_wmtyprv());
            
        }

        /// <summary>
        /// Builds the Dir.Flag column as Text with three options. A blank code is Standard, "S" is
        /// Payment on Account and "T" is Special. The field is created first and the options are
        /// then added in order before it is returned, so the caller receives a finished field.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_dirctr()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_dirctr", "Dir.Flag", "Dir.Flag", FieldDataTypes.Text);
            // The first argument is the code and the second a compact name. The last two arguments
            // repeat the display text, here with the double space kept exactly as written.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Standard", "Standard", "Standard"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "PaymentOnAccount", "Payment  on Account", "Payment  on Account"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "Special", "Special", "Special"));
            return field;
        }

        /// <summary>
        /// Builds the Late PAYE Reason column as Text. A blank code is Not applicable, and the
        /// letters "A" to "H" each map to one named reason, added in alphabetical order of code.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_latersn()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_latersn", "Late PAYE Reason", "Late PAYE Reason", FieldDataTypes.Text);
            // The blank-code entry comes first, so a column with no reason set has an option to
            // match rather than none.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotApplicable", "Not applicable", "Not applicable"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "NotionalPaymentToExpat", "Notional payment (to expat)", "Notional payment (to expat)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "NotionalPaymentSecurity", "Notional payment (security)", "Notional payment (security)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "NotionalPaymentOther", "Notional payment (other)", "Notional payment (other)"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "PaymClass1NICButP11DP9DTax", "Paym Class 1 NIC but P11D/P9D tax", "Paym Class 1 NIC but P11D/P9D tax"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "NoReqForDedWorkSheet", "No req. for ded. work. sheet", "No req. for ded. work. sheet"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "ImpracticalToReportOnTheDay", "Impractical to report on the day", "Impractical to report on the day"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("G", "ReasonableExcuse", "Reasonable excuse", "Reasonable excuse"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "CorrectionToEarlierSubmission", "Correction to earlier submission", "Correction to earlier submission"));
            return field;
        }

        /// <summary>
        /// Builds the leaver-status column as Text with seven options, added in the order blank, L,
        /// D, H, I, R, X rather than alphabetically. A blank code is Not Left. For example, "I" is
        /// Interim leaver and "X" marks a leaver whose details are erased at the next update.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_lvr()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_lvr", "Lvr.Status", "Lvr.Status", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotLeft", "Not Left", "Not Left"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("L", "LeaverThisPeriod", "Leaver this period", "Leaver this period"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "EmployeeHasLeft", "Employee has left", "Employee has left"));
            // The compact names are long phrases with the spaces and commas removed, while the
            // display text keeps the readable wording.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "EmployeeLeftInPreviousYearDetailsAreRetainedForReporting", "Employee left in previous year, details are retained for reporting", "Employee left in previous year, details are retained for reporting"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "InterimLeaver", "Interim leaver", "Interim leaver"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "EmployeeHasBeenReInstated", "Employee has been re-instated", "Employee has been re-instated"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("X", "EmployeeHasLeftDetailsWillBeErasedFromFileOnTheNextUpdate", "Employee has left, details will be erased from file on the next update", "Employee has left, details will be erased from file on the next update"));
            return field;
        }

        /// <summary>
        /// Builds the New Employee Flag as Text with three entries. Both a blank code and "N"
        /// display as No, and "Y" displays as Yes, so a blank value reads the same as an explicit
        /// No.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_new()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_new", "New Employee Flag", "New Employee Flag", FieldDataTypes.Text);
            // The compact name here is lower-case "no", which keeps it distinct from the "No" used
            // for the "N" entry even though both show the same caption.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return field;
        }

        /// <summary>
        /// Builds the override flag as Text. A blank code is Neither, "B" is both NI and tax, "T"
        /// is tax only and "I" is NI only. The combined option is added before the two single ones.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_ovride()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_ovride", "Ovr.Flag", "Ovr.Flag", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "Neither", "Neither", "Neither"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BothNIAndTax", "Both NI and Tax", "Both NI and Tax"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "Tax", "Tax", "Tax"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "NI", "NI", "NI"));
            return field;
        }

        /// <summary>
        /// Builds a Decimal column whose codes are the strings "0" to "3": 0 is Not Provided, 1
        /// Provided, 2 Required and 3 Previous Pay. The codes are written as strings even though
        /// the column type is Decimal.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_p45sprv()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_p45sprv", "P45 Status Prev. emp.", "P45 Status Prev. emp.", FieldDataTypes.Decimal);
            // Zero is a real option here, Not Provided, rather than an empty value; there is no
            // blank-string entry in this shortlist.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NotProvided", "Not Provided", "Not Provided"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Provided", "Provided", "Provided"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Required", "Required", "Required"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "PreviousPay", "Previous Pay", "Previous Pay"));
            return field;
        }

        /// <summary>
        /// Builds a Decimal column whose digit codes map to letters. 0 shows as A, 1 as B and 2 as
        /// C, so a stored value of 1 is displayed as B.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_p46sprv()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_p46sprv", "P46 Statement class Prev.Emp.", "P46 Statement class Prev.Emp.", FieldDataTypes.Decimal);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "A", "A", "A"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "B", "B", "B"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "C", "C", "C"));
            return field;
        }

        /// <summary>
        /// Builds Pay Frequency as Text. A blank code is Not Paid, "2" and "4" are 2-Weekly and
        /// 4-Weekly, "M" is Monthly and "W" is Weekly. Because the column is Text, "2" and "4" are
        /// character codes, not numbers.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_payfrq()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_payfrq", "Pay Frequency", "Pay Frequency", FieldDataTypes.Text);
            // A blank value gets its own Not Paid option, so an employee with no frequency set
            // still matches an entry.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotPaid", "Not Paid", "Not Paid"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "TwoWeekly", "2-Weekly", "2-Weekly"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "FourWeekly", "4-Weekly", "4-Weekly"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly"));
            return field;
        }

        /// <summary>
        /// Builds the previous-period Week 1 flag with the same three entries as Field_wn_new:
        /// blank and "N" both show No, and "Y" shows Yes.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_prvwk1()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_prvwk1", "Week 1 AT Prev Period", "Week 1 AT Prev Period", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return field;
        }

        /// <summary>
        /// Builds the retention indicator as Decimal with codes "0", "1" and "2". These are retain
        /// until current year end, retain past year end for the number of periods set in options,
        /// and retain indefinitely.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_pwxretn()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_pwxretn", "PSS retain indicator", "PSS retain indicator", FieldDataTypes.Decimal);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "RetainUntilCurrentYearEnd", "Retain until current Year End", "Retain until current Year End"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "RetainPastYearEndForNoOfPeriodsInSetOptions", "Retain past Year End for no. of periods in Set Options", "Retain past Year End for no. of periods in Set Options"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "RetainIndefinitely", "Retain indefinitely", "Retain indefinitely"));
            return field;
        }

        /// <summary>
        /// Builds Sex as Text with only two entries, "F" for Female and "M" for Male. There is no
        /// blank-code entry, so an empty column value matches none of these options.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_sex()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_sex", "Sex", "Sex", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Female", "Female", "Female"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Male", "Male", "Male"));
            return field;
        }

        /// <summary>
        /// Builds the Taxpayer column as Text. A blank code is Rest of UK Tax Payer, "S" is
        /// Scottish Taxpayer and "C" is Welsh Taxpayer, so only the two named regions need a letter
        /// stored.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_stcde()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_stcde", "Taxpayer", "Taxpayer", FieldDataTypes.Text);
            // The compact name for the blank entry begins with a lower-case letter, unlike the
            // other two names in this shortlist.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "rUKTaxPayer", "Rest of UK Tax Payer", "Rest of UK Tax Payer"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "ScottishTaxpayer", "Scottish Taxpayer", "Scottish Taxpayer"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "WelshTaxpayer", "Welsh Taxpayer", "Welsh Taxpayer"));
            return field;
        }

        /// <summary>
        /// Builds the previous-employment Wk1/Mth1 column with the same blank/N/Y entries as
        /// Field_wn_new, so a blank value reads as No.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_w1m1prv()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_w1m1prv", "Wk1/Mth1 Prev. Emp.", "Wk1/Mth1 Prev. Emp.", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return field;
        }

        /// <summary>
        /// Builds the current Wk1/Mth1 flag. Its entries are identical to those of
        /// Field_wn_w1m1prv, so the current and previous-employment flags read the same way.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_wk1flg()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_wk1flg", "Wk1/Mth1 Flag", "Wk1/Mth1 Flag", FieldDataTypes.Text);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return field;
        }

        /// <summary>
        /// Builds a Decimal column with two digit codes, 0 shown as W and 1 shown as M. It pairs
        /// with the Text column wn_w1m1prv, which records whether the basis applied at all.
        /// </summary>
        private DataDictionaryAssistantField Field_wn_wmtyprv()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("wn_wmtyprv", "Wk1/Mth1 Type Prev. Emp.", "Wk1/Mth1 Type Prev. Emp.", FieldDataTypes.Decimal);
            // There is no entry for a value other than 0 or 1, so any other stored number matches
            // no option.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "W", "W", "W"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "M", "M", "M"));
            return field;
        }

    }
}
