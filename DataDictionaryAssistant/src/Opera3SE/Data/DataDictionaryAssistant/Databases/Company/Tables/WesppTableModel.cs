#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    ///<Summary>
    ///Pater/Adopt Emp Detl
    ///</Summary>
    public class WesppTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields runs InitialiseFieldList. After that it holds the
        /// full column list for the life of the object and is never rebuilt or cleared.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The owning database, set once by the constructor and handed back unchanged by the
        /// Database property. The null initialiser is always overwritten there, and nothing stops a
        /// null parent from being stored.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty together with the object, so AddJoin and the join properties never see a
        /// null list. It holds every join registered through AddJoin, in the order added, whether
        /// this table is the parent, the child or both.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        // Internal: used by TableCollections data structures
        internal WesppTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // The constructor is internal, so only code in the same assembly can create instances.
            // It builds neither fields nor joins, which keeps construction cheap until those are
            // asked for.
            _database = parentDatabase;
        }

        // Internal: used by TableCollections data structures
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Appends with no check for null or duplicates. Adding the same join twice makes it
            // appear twice in Joins and twice in whichever of ParentJoins or ChildJoins it
            // matches.
            _joins.Add(join);
        }

        /// <summary>
        /// An explicit interface implementation: it can be reached only through an
        /// IDataDictionaryTable reference, not through a WesppTableModel variable. The same holds
        /// for every other member below written with the IDataDictionaryTable prefix, but not for
        /// Fields.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                // Returns exactly what the constructor received. There is no setter, so the owning
                // database cannot change after creation.
                return _database;
            }
        }

        /// <summary>
        /// Unlike ParentJoins and ChildJoins, this exposes every registered join whatever its
        /// direction, including joins that name this table on neither side.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Hands back the live list rather than a copy. Joins added through AddJoin after a
                // caller reads this property show up in the collection that caller already holds,
                // and its Count grows with them.
                return _joins;
            }
        }

        #region IDataDictionaryTable Members

        /// <summary>
        /// The module name that this table is grouped under. It is a constant, so every instance
        /// reports the same value whichever database owns it.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Payroll";
            }
        }

        /// <summary>
        /// The short code paired with Module. The two are independent literals, so changing one
        /// does not update the other.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "W";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                // The display caption, the same text as the class summary above. It is separate
                // from TableName, which is the identifier rather than the readable label.
                return "Pater/Adopt Emp Detl";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                // The table identifier, distinct from the display Caption. The wpp_ prefix carried
                // by most column names below is written out literally in each entry and is not
                // derived from this string.
                return "wespp";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                // A fixed true. The table reports itself as available in XRL unconditionally, with
                // no check against its fields, joins or database.
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                // Also a fixed true, so availability for reporting services cannot vary per
                // instance or per owning database.
                return true;
            }
        }

        #endregion

        /// <summary>
        /// To assist code completion until Intellisense can be fixed.  Also helps with filtering table fields that are available.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            // This getter does the lazy load. On the first read _fields is null, so
            // InitialiseFieldList fills it before the return. On every later read the null test
            // fails and the same cached list is returned at once.
            get
            {
                // Lazy initialise field list
                if (_fields == null)
                    InitialiseFieldList();
                // AsReadOnly creates a new read-only wrapper on each call, but every wrapper views
                // the one cached list. Callers therefore cannot add, remove or reorder fields
                // through what they receive.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins in which this table is the child side. A self-join, whose parent and child are
        /// both this table, also counts.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps each join whose ChildTable matches this instance and copies the matches
                // into a new list. Each call therefore allocates a fresh snapshot, and a snapshot
                // already returned does not see joins added later. A join whose ParentTable and
                // ChildTable are both this instance appears here and in ChildJoins alike.
                return _joins
                    .Where(j => j.ChildTable == this)
                    .ToList()
                    .AsReadOnly();
            }
        }

        /// <summary>
        /// The mirror of ParentJoins: joins in which this table is the parent side.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Uses the same snapshot approach as ParentJoins but matches on ParentTable. For
                // example, with join A (parent this, child X) and join B (parent Y, child this),
                // ChildJoins returns only A and ParentJoins only B. A registered join naming this
                // table on neither side appears in neither view, only in Joins.
                return _joins
                    .Where(j => j.ParentTable == this)
                    .ToList()
                    .AsReadOnly();
            }
        }

        /// <summary>
        /// Builds the complete column list in one pass. It is called only from the Fields getter,
        /// while _fields is null. Each entry gives a column name, two text strings that are
        /// identical in every entry here, and a FieldDataTypes value. The entries run in
        /// alphabetical order of column name, with the system columns first because they sort
        /// before the wpp_ ones. Insertion order is exactly the order Fields exposes, so a new
        /// column placed out of sequence changes the order callers see.
        /// </summary>
        private void InitialiseFieldList()
        {
            // The list is assigned before any Add, so it is non-null from here on, and the calls
            // below only append. The types in use are Date, UInt, Text, Memo, Decimal, Logical and
            // Blob. Only id is UInt, only state is Memo and only wpp_memo is Blob, so any new
            // column's type should be checked against these existing patterns.
            _fields = new List<IDataDictionaryField>();

            // 'datecreated' field
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));

            // 'datemodified' field
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));

            // 'id' field
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.UInt));

            // 'sq_amdate' field
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Record Amendment Date", "Record Amendment Date", FieldDataTypes.Date));

            // 'sq_amtime' field
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Record Amendment Time", "Record Amendment Time", FieldDataTypes.Text));

            // 'sq_amuser' field
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "Amendment User ID", "Amendment User ID", FieldDataTypes.Text));

            // 'sq_crdate' field
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Record Creation Date", "Record Creation Date", FieldDataTypes.Date));

            // 'sq_crtime' field
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Record Creation Time", "Record Creation Time", FieldDataTypes.Text));

            // 'sq_cruser' field
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "Creation User ID", "Creation User ID", FieldDataTypes.Text));

            // 'state' field
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));

            // 'wpp_1pay' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_1pay", "NIable Pay Relevant Prd. 1", "NIable Pay Relevant Prd. 1", FieldDataTypes.Decimal));

            // 'wpp_1pmtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_1pmtdt", "Payment Date Relevant Prd. 1", "Payment Date Relevant Prd. 1", FieldDataTypes.Date));

            // 'wpp_1prd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_1prd", "Prd. No. for Relevant Prd. 1", "Prd. No. for Relevant Prd. 1", FieldDataTypes.Decimal));

            // 'wpp_1prpdf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_1prpdf", "Prds. Paid for Relevant Prd. 1", "Prds. Paid for Relevant Prd. 1", FieldDataTypes.Decimal));

            // 'wpp_2pay' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_2pay", "NIable Pay Relevant Prd. 2", "NIable Pay Relevant Prd. 2", FieldDataTypes.Decimal));

            // 'wpp_2pmtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_2pmtdt", "Payment Date Relevant Prd. 2", "Payment Date Relevant Prd. 2", FieldDataTypes.Date));

            // 'wpp_2prd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_2prd", "Prd. No. for Relevant Prd. 2", "Prd. No. for Relevant Prd. 2", FieldDataTypes.Decimal));

            // 'wpp_2prpdf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_2prpdf", "Prds. Paid for Relevant Prd. 2", "Prds. Paid for Relevant Prd. 2", FieldDataTypes.Decimal));

            // 'wpp_2wkldt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_2wkldt", "SPP Wk2 Leave Date", "SPP Wk2 Leave Date", FieldDataTypes.Date));

            // 'wpp_3pay' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_3pay", "NIable Pay Relevant Prd. 3", "NIable Pay Relevant Prd. 3", FieldDataTypes.Decimal));

            // 'wpp_3pmtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_3pmtdt", "Payment Date Relevant Prd. 3", "Payment Date Relevant Prd. 3", FieldDataTypes.Date));

            // 'wpp_3prd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_3prd", "Prd. No. for Relevant Prd. 3", "Prd. No. for Relevant Prd. 3", FieldDataTypes.Decimal));

            // 'wpp_3prpdf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_3prpdf", "Prds. Paid for Relevant Prd. 3", "Prds. Paid for Relevant Prd. 3", FieldDataTypes.Decimal));

            // 'wpp_4pay' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_4pay", "NIable Pay Relevant Prd. 4", "NIable Pay Relevant Prd. 4", FieldDataTypes.Decimal));

            // 'wpp_4pmtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_4pmtdt", "Payment Date Relevant Prd. 4", "Payment Date Relevant Prd. 4", FieldDataTypes.Date));

            // 'wpp_4prd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_4prd", "Prd. No. for Relevant Prd. 4", "Prd. No. for Relevant Prd. 4", FieldDataTypes.Decimal));

            // 'wpp_4prpdf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_4prpdf", "Prds. Paid for Relevant Prd. 4", "Prds. Paid for Relevant Prd. 4", FieldDataTypes.Decimal));

            // 'wpp_5pay' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_5pay", "NIable Pay Relevant Prd. 5", "NIable Pay Relevant Prd. 5", FieldDataTypes.Decimal));

            // 'wpp_5pmtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_5pmtdt", "Payment Date Relevant Prd. 5", "Payment Date Relevant Prd. 5", FieldDataTypes.Date));

            // 'wpp_5prd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_5prd", "Prd. No. for Relevant Prd. 5", "Prd. No. for Relevant Prd. 5", FieldDataTypes.Decimal));

            // 'wpp_5prpdf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_5prpdf", "Prds. Paid for Relevant Prd. 5", "Prds. Paid for Relevant Prd. 5", FieldDataTypes.Decimal));

            // 'wpp_6pay' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_6pay", "NIable Pay Relevant Prd. 6", "NIable Pay Relevant Prd. 6", FieldDataTypes.Decimal));

            // 'wpp_6pmtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_6pmtdt", "Payment Date Relevant Prd. 6", "Payment Date Relevant Prd. 6", FieldDataTypes.Date));

            // 'wpp_6prd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_6prd", "Prd. No. for Relevant Prd. 6", "Prd. No. for Relevant Prd. 6", FieldDataTypes.Decimal));

            // 'wpp_6prpdf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_6prpdf", "Prds. Paid for Relevant Prd. 6", "Prds. Paid for Relevant Prd. 6", FieldDataTypes.Decimal));

            // 'wpp_7pay' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_7pay", "NIable Pay Relevant Prd. 7", "NIable Pay Relevant Prd. 7", FieldDataTypes.Decimal));

            // 'wpp_7pmtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_7pmtdt", "Payment Date Relevant Prd. 7", "Payment Date Relevant Prd. 7", FieldDataTypes.Date));

            // 'wpp_7prd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_7prd", "Prd. No. for Relevant Prd. 7", "Prd. No. for Relevant Prd. 7", FieldDataTypes.Decimal));

            // 'wpp_7prpdf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_7prpdf", "Prds. Paid for Relevant Prd. 7", "Prds. Paid for Relevant Prd. 7", FieldDataTypes.Decimal));

            // 'wpp_8pay' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_8pay", "NIable Pay Relevant Prd. 8", "NIable Pay Relevant Prd. 8", FieldDataTypes.Decimal));

            // 'wpp_8pmtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_8pmtdt", "Payment Date Relevant Prd. 8", "Payment Date Relevant Prd. 8", FieldDataTypes.Date));

            // 'wpp_8prd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_8prd", "Prd. No. for Relevant Prd. 8", "Prd. No. for Relevant Prd. 8", FieldDataTypes.Decimal));

            // 'wpp_8prpdf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_8prpdf", "Prds. Paid for Relevant Prd. 8", "Prds. Paid for Relevant Prd. 8", FieldDataTypes.Decimal));

            // 'wpp_active' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_active", "Record Active", "Record Active", FieldDataTypes.Logical));

            // 'wpp_actldt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_actldt", "Actual Leave Date", "Actual Leave Date", FieldDataTypes.Date));

            // 'wpp_amc' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_amc", "Higher Amt Current", "Higher Amt Current", FieldDataTypes.Decimal));

            // 'wpp_amp' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_amp", "Higher Amt Previous", "Higher Amt Previous", FieldDataTypes.Decimal));

            // 'wpp_appwks' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_appwks", "Disallowed Leave Weeks", "Disallowed Leave Weeks", FieldDataTypes.Decimal));

            // 'wpp_babydt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_babydt", "DOB/Act.-Place. Date", "DOB/Act.-Place. Date", FieldDataTypes.Date));

            // 'wpp_bduedt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_bduedt", "Due/Exp.-Place. Date", "Due/Exp.-Place. Date", FieldDataTypes.Date));

            // 'wpp_cavern' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_cavern", "Calc. Average Weekly Earnings", "Calc. Average Weekly Earnings", FieldDataTypes.Decimal));

            // 'wpp_declr' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_declr", "Declaration Received Flag", "Declaration Received Flag", FieldDataTypes.Logical));

            // 'wpp_eelvr' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_eelvr", "Started Leave Flag", "Started Leave Flag", FieldDataTypes.Logical));

            // 'wpp_entspp' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_entspp", "Entitled to Payment", "Entitled to Payment", FieldDataTypes.Logical));

            // 'wpp_erppdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_erppdt", "Earliest Leave Start Date", "Earliest Leave Start Date", FieldDataTypes.Date));

            // 'wpp_ewcdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ewcdt", "EWC/Match-Date", "EWC/Match-Date", FieldDataTypes.Date));

            // 'wpp_group' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_group", "Group Code", "Group Code", FieldDataTypes.Text));

            // 'wpp_intldt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_intldt", "Intended Leave Date", "Intended Leave Date", FieldDataTypes.Date));

            // 'wpp_ldaycf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ldaycf", "No. of Split Days Carried Fwd", "No. of Split Days Carried Fwd", FieldDataTypes.Decimal));

            // 'wpp_ldaypd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ldaypd", "No. of Split Days Pd To Dte tp", "No. of Split Days Pd To Dte tp", FieldDataTypes.Decimal));

            // 'wpp_lowamc' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_lowamc", "Lower Amt Current", "Lower Amt Current", FieldDataTypes.Decimal));

            // 'wpp_lowamp' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_lowamp", "Lower Amt Previous", "Lower Amt Previous", FieldDataTypes.Decimal));

            // 'wpp_lowwkc' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_lowwkc", "Lower Wks Current", "Lower Wks Current", FieldDataTypes.Decimal));

            // 'wpp_lowwkp' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_lowwkp", "Lower Wks Previous", "Lower Wks Previous", FieldDataTypes.Decimal));

            // 'wpp_lowwkt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_lowwkt", "Lower Wks Total", "Lower Wks Total", FieldDataTypes.Decimal));

            // 'wpp_lspppd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_lspppd", "Paid TDTP", "Paid TDTP", FieldDataTypes.Decimal));

            // 'wpp_ltcndt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ltcndt", "Latest 26-week start date", "Latest 26-week start date", FieldDataTypes.Date));

            // 'wpp_ltppdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ltppdt", "Latest Leave Start Date", "Latest Leave Start Date", FieldDataTypes.Date));

            // 'wpp_lwkspd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_lwkspd", "Weeks Paid TDTP", "Weeks Paid TDTP", FieldDataTypes.Decimal));

            // 'wpp_lwksrm' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_lwksrm", "Weeks Remaining TDTP", "Weeks Remaining TDTP", FieldDataTypes.Decimal));

            // 'wpp_memo' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_memo", "Memo", "Memo", FieldDataTypes.Blob));

            // 'wpp_ncwspp' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ncwspp", "NCW SPP Indicator", "NCW SPP Indicator", FieldDataTypes.Logical));

            // 'wpp_oavern' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_oavern", "Overridden  Avge. Weekly Earn.", "Overridden  Avge. Weekly Earn.", FieldDataTypes.Decimal));

            // 'wpp_othen' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_othen", "Actual MPP/APP End", "Actual MPP/APP End", FieldDataTypes.Date));

            // 'wpp_othrtw' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_othrtw", "Orig. Return to Work", "Orig. Return to Work", FieldDataTypes.Date));

            // 'wpp_othst' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_othst", "Actual MPP/APP Start", "Actual MPP/APP Start", FieldDataTypes.Date));

            // 'wpp_othwks' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_othwks", "Max. MPP/APP weeks", "Max. MPP/APP weeks", FieldDataTypes.Decimal));

            // 'wpp_ppendt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ppendt", "SPP Wk1 PP End", "SPP Wk1 PP End", FieldDataTypes.Date));

            // 'wpp_ppndd2' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ppndd2", "SPP Wk2 PP End", "SPP Wk2 PP End", FieldDataTypes.Date));

            // 'wpp_pprtdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_pprtdt", "Return to Work Date after leav", "Return to Work Date after leav", FieldDataTypes.Date));

            // 'wpp_ppstd2' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ppstd2", "SPP Wk2 PP Start", "SPP Wk2 PP Start", FieldDataTypes.Date));

            // 'wpp_ppstdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ppstdt", "SPP Wk1 PP Start", "SPP Wk1 PP Start", FieldDataTypes.Date));

            // 'wpp_ppwkc' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ppwkc", "Higher Wks Current", "Higher Wks Current", FieldDataTypes.Decimal));

            // 'wpp_ppwkp' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ppwkp", "Higher Wks Previous", "Higher Wks Previous", FieldDataTypes.Decimal));

            // 'wpp_ppwks' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ppwks", "Higher Wks Total", "Higher Wks Total", FieldDataTypes.Decimal));

            // 'wpp_ptfor' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ptfor", "Partner's Forename (ShPP)", "Partner's Forename (ShPP)", FieldDataTypes.Text));

            // 'wpp_ptnino' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ptnino", "Partner's NINO (ShPP)", "Partner's NINO (ShPP)", FieldDataTypes.Text));

            // 'wpp_ptsur' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ptsur", "Partner's Surname (ShPP)", "Partner's Surname (ShPP)", FieldDataTypes.Text));

            // 'wpp_qwdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_qwdt", "Qual./Match. Week", "Qual./Match. Week", FieldDataTypes.Date));

            // 'wpp_ref' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_ref", "Employee Ref.", "Employee Ref.", FieldDataTypes.Text));

            // 'wpp_rpendt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_rpendt", "Relevant Period End Date", "Relevant Period End Date", FieldDataTypes.Date));

            // 'wpp_rpstdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_rpstdt", "Relevant Period Start Date", "Relevant Period Start Date", FieldDataTypes.Date));

            // 'wpp_spcmt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_spcmt", "Special Circumstances Comment", "Special Circumstances Comment", FieldDataTypes.Text));

            // 'wpp_specdt' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_specdt", "Special Circumstances Date", "Special Circumstances Date", FieldDataTypes.Date));

            // 'wpp_specin' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_specin", "Special Circumstances Ind.", "Special Circumstances Ind.", FieldDataTypes.Decimal));

            // 'wpp_tdaybf' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_tdaybf", "No. of Split Days Brought Fwd", "No. of Split Days Brought Fwd", FieldDataTypes.Decimal));

            // 'wpp_tdaypd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_tdaypd", "No. of Split Days Pd To Dte", "No. of Split Days Pd To Dte", FieldDataTypes.Decimal));

            // 'wpp_trdwks' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_trdwks", "No. of Weeks in Trade Dispute", "No. of Weeks in Trade Dispute", FieldDataTypes.Decimal));

            // 'wpp_tspppd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_tspppd", "Amount Paid TD", "Amount Paid TD", FieldDataTypes.Decimal));

            // 'wpp_twkspd' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_twkspd", "Weeks Paid TD", "Weeks Paid TD", FieldDataTypes.Decimal));

            // 'wpp_twksrm' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_twksrm", "Weeks Remaining TD", "Weeks Remaining TD", FieldDataTypes.Decimal));

            // 'wpp_type' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_type", "Record Type", "Record Type", FieldDataTypes.Decimal));

            // 'wpp_wksadj' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_wksadj", "Weeks to adjust leave by", "Weeks to adjust leave by", FieldDataTypes.Decimal));

            // 'wpp_wrkwks' field
            _fields.Add(new Core.DataDictionaryAssistantField("wpp_wrkwks", "No. of Wks Worked during leave", "No. of Wks Worked during leave", FieldDataTypes.Decimal));


        }
    }
}
