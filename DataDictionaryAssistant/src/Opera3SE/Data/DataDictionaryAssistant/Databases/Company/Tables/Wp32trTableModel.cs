/*
 * Describes the "wp32tr" table of the Payroll module to the data dictionary. The table's metadata
 * is fixed: module, short code, caption, table name and two availability flags. Its field list is
 * built on the first read of Fields and kept from then on. Joins come from outside through AddJoin
 * and are stored in one shared list. Joins returns that list as it is, while ParentJoins and
 * ChildJoins each return a filtered copy, picking joins by which side of the join is this
 * instance. Apart from Fields, the table's members are explicit interface implementations, so
 * callers reach them only through an IDataDictionaryTable reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Data dictionary entry for one table, holding a reference to its parent database and the
    /// joins registered against it.
    /// </summary>
    public class Wp32trTableModel : IDataDictionaryTable
    {
        #region Private Variables
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then replaces it with the
        /// full list, and later reads reuse that list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Assigned only in the constructor and returned unchanged by the Database property, so a
        /// null parent passed in is returned as null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created empty at construction, so Joins, ParentJoins and ChildJoins return an empty
        /// collection rather than null before any join is added.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion Private Variables


        #region Constructors
        /// <summary>
        /// Stores the parent database only; the field list is not built here but on the first read
        /// of Fields. The constructor is internal, so instances are created from inside this
        /// assembly.
        /// </summary>
        internal Wp32trTableModel(IDataDictionaryDatabase parentDatabase)
            : base()
        {
            _database = parentDatabase;
        }
        #endregion Constructors


        #region Private Methods
        /// <summary>
        /// Appends the join with no check for duplicates or for which side this table is on, so a
        /// join added twice shows up twice in Joins and in whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the database passed to the constructor.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the join list itself rather than a copy, so joins added later through AddJoin
        /// appear in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module name reported for this table; it is a constant and does not come from the parent
        /// database.
        /// </summary>
        string IDataDictionaryTable.Module => "Payroll";

        /// <summary>
        /// One-letter short code that goes with the Payroll module name above.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode => "W";

        /// <summary>
        /// Display caption shown for the table, separate from the lower-case physical name in
        /// TableName.
        /// </summary>
        string IDataDictionaryTable.Caption => "P32 Transactions";

        /// <summary>
        /// Physical table name; the field names built in InitialiseFieldList are the column names
        /// within this table.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "wp32tr"; }
        } 
        /// <summary>
        /// Constant true: the table is always reported as available in XRL.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        /// <summary>
        /// Constant true, like the XRL flag, so the table is always reported as available for
        /// Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }
 
        /// <summary>
        /// Public, unlike most members here, so the fields can be read without casting to the
        /// interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the list only on the first read; every later call skips this and returns
                // the same cached list.
                if (_fields == null) InitialiseFieldList();

                // Each call wraps the same underlying list in a new read-only collection, so
                // callers cannot add or remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Picks the joins in which this instance is the child, which are the joins that lead to
        /// its parents. The comparison is by reference to this object. ToList takes a snapshot, so
        /// joins added afterwards are not in a collection already returned. For example, a join
        /// with ParentTable X and ChildTable this appears here but not in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Mirror of ParentJoins: picks the joins whose ParentTable is this instance. A join where
        /// this instance is both parent and child would appear in both views, and a join naming
        /// neither side appears in neither, though it is still listed by Joins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Creates a fresh list and fills it in a fixed order, sorted by column name. Each plain
        /// field passes the column name, the same label twice and a data type. The one exception is
        /// w3_type, which comes from a helper because it also carries a shortlist value.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigning the new list first means _fields is no longer null, so Fields will not
            // call this method again.
            _fields = new List<IDataDictionaryField>();
            // The columns up to state are not tied to P32 data: creation and amendment dates,
            // times and users, a Guid id and an integer state.
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
            // Amendment and creation times are declared as Text rather than Date, while the
            // matching sq_ dates use the Date type.
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
            // From here on the columns carry the w3_ prefix. Money amounts, percentages and
            // counters are declared as Decimal.
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_amount", "Amount Due", "Amount Due", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_asppcom", "ShPP NIC Comp.", "ShPP NIC Comp.", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_aspppd", "ShPP Paid", "ShPP Paid", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_aspprec", "ShPP Recovered", "ShPP Recovered", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_c1ani", "Class 1 NICs", "Class 1 NICs", FieldDataTypes.Decimal));
            // Company code, group, group name, description, pay frequency and tax year are
            // declared as Text even though several sit beside numeric period fields.
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_comp", "Company Code", "Company Code", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_desc", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_dtepaid", "P32 Payment Date", "P32 Payment Date", FieldDataTypes.Date));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_eeni", "EE NICs", "EE NICs", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_erni", "ER NICs", "ER NICs", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_grnic", "Gross NICs", "Gross NICs", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_group", "Group", "Group", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_grpname", "Group name", "Group name", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_grtax", "Income Tax", "Income Tax", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_lvalw", "Appr. Levy Allw.", "Appr. Levy Allw.", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_lvearn", "Appr. Levy Earn.", "Appr. Levy Earn.", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_lvrate", "Appr. Levy Rate", "Appr. Levy Rate", FieldDataTypes.Decimal));
            // The only Memo-typed field in the table.
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_memo", "Memo", "Memo", FieldDataTypes.Memo));
            // Month, pay period and week are declared as Decimal, while w3_year is declared as
            // Text.
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_month", "Month", "Month", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_netnic", "Net NIC", "Net NIC", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_nicded", "Deductions from NICs", "Deductions from NICs", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_nichol", "NIC Holiday Claimed", "NIC Holiday Claimed", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_nttax", "Net Tax", "Net Tax", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_offerni", "Off-payroll ER NICs", "Off-payroll ER NICs", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_paydate", "Calculation Payment Date", "Calculation Payment Date", FieldDataTypes.Date));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_payfreq", "Pay Frequency", "Pay Frequency", FieldDataTypes.Text));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_period", "Pay Period", "Pay Period", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_pglnded", "Post Grad Loan Deductions", "Post Grad Loan Deductions", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_sapcomp", "SAP NIC Compensation", "SAP NIC Compensation", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_sappd", "SAP Paid", "SAP Paid", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_saprec", "SAP Recovered", "SAP Recovered", FieldDataTypes.Decimal));
            // The only Boolean field in this table. The SMP percentage fields below come in pairs,
            // one labelled 'regular' and one labelled 'SER'.
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_ser", "SER", "SER", FieldDataTypes.Boolean));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_smpcmrp", "SMP compensation % 'regular'", "SMP compensation % 'regular'", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_smpcmsp", "SMP compensation % 'SER'", "SMP compensation % 'SER'", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_smpcomp", "SMP NIC Compensation", "SMP NIC Compensation", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_smppd", "SMP Paid", "SMP Paid", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_smprec", "SMP Recovered", "SMP Recovered", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_smprerp", "SMP recovery % 'regular'", "SMP recovery % 'regular'", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_smpresp", "SMP recovery % 'SER'", "SMP recovery % 'SER'", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_snlpcom", "SNCP NI Comp.", "SNCP NI Comp.", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_snlppd", "SNCP Paid", "SNCP Paid", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_snlprec", "SNCP Recovered", "SNCP Recovered", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_spbpcom", "SPBP NI Comp", "SPBP NI Comp", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_spbpnic", "SPBP NI Compensation", "SPBP NI Compensation", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_spbpnip", "SPBP NI Paid", "SPBP NI Paid", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_spbpnir", "SPBP NI Recovered", "SPBP NI Recovered", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_spbppd", "SPBP Paid", "SPBP Paid", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_spbprec", "SPBP Recovered", "SPBP Recovered", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_sppcomp", "SPP NIC Compensation", "SPP NIC Compensation", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_spppd", "SPP Paid", "SPP Paid", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_spprec", "SPP Recovered", "SPP Recovered", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_ssppd", "SSP Paid", "SSP Paid", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_ssprec", "SSP Recovered", "SSP Recovered", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_ssprecp", "SSP Recovery Percentage", "SSP Recovery Percentage", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_stlnded", "Student Loan Deductions", "Student Loan Deductions", FieldDataTypes.Decimal));
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_txcrpd", "Tax Credits Paid", "Tax Credits Paid", FieldDataTypes.Decimal));
            // Keeps w3_type in its alphabetical place in the list while building it through the
            // helper so the shortlist can be attached.
            _fields.Add(Field_w3_type());
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_week", "Week", "Week", FieldDataTypes.Decimal));
            // Last field added; after this the list holds every column this table reports.
            _fields.Add(new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_year", "Tax Year", "Tax Year", FieldDataTypes.Text));
        }

        /// <summary>
        /// Builds the w3_type field as Text and attaches its shortlist before returning it. Each
        /// call creates a new field object, so only the single call in InitialiseFieldList puts it
        /// into the cached list.
        /// </summary>
        private Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField Field_w3_type()
        {
            var result = new Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("w3_type", "Posting Type", "Posting Type", FieldDataTypes.Text);
            // Adds the single shortlist entry for this field, the code "W" with the text "Week"
            // given three times; no other posting-type value is listed.
            result.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("W", "Week", "Week", "Week"));
            // Returns the field with its shortlist already attached, ready to be added to the
            // list.
            return result;
        } // private DataDictionaryAssistantField Field_w3_type()
        #endregion Private Methods
    }
} // namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
