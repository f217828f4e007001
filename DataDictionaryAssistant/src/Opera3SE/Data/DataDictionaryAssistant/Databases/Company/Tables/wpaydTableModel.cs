/*
 * Describes the payroll payments-and-deductions table "wpayd" to the data dictionary through
 * IDataDictionaryTable. Its name, module, caption and availability flags are constants. Joins are
 * pushed in after construction through AddJoin and held in one list, which ParentJoins and
 * ChildJoins filter by which side of each join this table sits on. The field list is built only on
 * the first read of Fields and then reused for the life of the instance. Some fields are created
 * by helper methods that attach shortlists of stored codes with their names and captions.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    /// <summary>
    /// Apart from Fields, every member of the interface is implemented explicitly, so callers must
    /// go through an IDataDictionaryTable reference to read the table name, module, joins and
    /// flags.
    /// </summary>
    public class WpaydTableModel : IDataDictionaryTable
    {
        #region Fields

        // Private
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once by the constructor and never changed afterwards; the default is replaced before
        /// any caller can read it.
        /// </summary>
        private IDataDictionaryDatabase _database = default(IDataDictionaryDatabase);
        /// <summary>
        /// Holds every join involving this table, whether it is the parent or the child side, so
        /// one list serves Joins, ParentJoins and ChildJoins.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        /// <summary>
        /// Internal, so only code in this assembly can create the table. It stores the owning
        /// database but builds no fields and adds no joins; those come later, through Fields and
        /// AddJoin.
        /// </summary>
        internal WpaydTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        #region Public methods

        /// <summary>
        /// No null or duplicate check is made, so adding the same join twice makes it appear twice
        /// in Joins and in whichever of ParentJoins or ChildJoins matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable implementation

        // Public
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database;     } }
        /// <summary>
        /// Returns the list itself rather than a snapshot, so a caller holding this collection sees
        /// joins added later by AddJoin.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin>    IDataDictionaryTable.Joins    { get { return _joins;        } }
                
        /// <summary>
        /// The module and its short code are fixed text and do not depend on the parent database.
        /// </summary>
        string  IDataDictionaryTable.Module               { get { return "Payroll"; } }
        string  IDataDictionaryTable.ModuleShortCode      { get { return "W"; } }

        /// <summary>
        /// Caption is the display text, while TableName is the physical table name that the fields'
        /// column names belong to.
        /// </summary>
        string  IDataDictionaryTable.Caption              { get { return "Payments & Deductns"; } }
        string  IDataDictionaryTable.TableName            { get { return "wpayd"; } }

        /// <summary>
        /// Both availability flags are constant true, so this table is always offered to both
        /// reporting targets.
        /// </summary>
        bool    IDataDictionaryTable.IsAvailableInXRL             { get { return true; } }
        bool    IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// The field list is built lazily: the first read sees _fields as null and runs
        /// InitialiseFieldList, and later reads reuse the same list. AsReadOnly wraps the list
        /// without copying it, so callers cannot add fields through the returned collection.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField>    Fields        { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
        /// <summary>
        /// Joins in which this table is the child lead to its parents. The test is by reference to
        /// this instance, and ToList takes a snapshot, so unlike Joins the result does not grow
        /// with later AddJoin calls.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin>            IDataDictionaryTable.ParentJoins  { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();  } }
        /// <summary>
        /// The mirror of ParentJoins: the joins in which this instance is the parent. A join whose
        /// parent and child are both this instance appears in both collections.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin>            IDataDictionaryTable.ChildJoins   { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

        #endregion

        #region Initialise Field List

        /// <summary>
        /// Builds the 35 fields in column-name order, from datecreated to wy_type. The order of the
        /// Add calls is the order in which Fields returns them, so a new field should be inserted
        /// at its alphabetical position to keep that order.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigning a non-null list here is what stops the Fields getter from running this
            // method again on later reads.
            _fields = new List<IDataDictionaryField>();
            
            // The three strings are the column name followed by two labels, which are identical
            // for every field in this table. The last argument is the data type.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DBDate));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DBDate));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Varchar));
            // The state column is the only field typed as Blob.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
            // Some yes/no flags, such as this one, are typed VarcharBoolean and carry no
            // shortlist. Others, such as wy_holable, are Character fields whose meaning comes only
            // from their Y/N shortlist.
            _fields.Add(new DataDictionaryAssistantField("wy_aeable", "AE'able", "AE'able", FieldDataTypes.VarcharBoolean));
            _fields.Add(new DataDictionaryAssistantField("wy_algn", "Inp.Alignment", "Inp.Alignment", FieldDataTypes.Character));
            // Fields that need a shortlist are built by the helper methods below, which return a
            // field with its values already attached, instead of being constructed inline.
            _fields.Add(Field_wy_aotype());
            _fields.Add(new DataDictionaryAssistantField("wy_attchbl", "Attachable", "Attachable", FieldDataTypes.VarcharBoolean));
            _fields.Add(new DataDictionaryAssistantField("wy_baldes", "Bal. Description", "Bal. Description", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wy_balno", "Bal.Number", "Bal.Number", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("wy_base", "Base for rate", "Base for rate", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wy_c1aable", "Class 1A NI'able", "Class 1A NI'able", FieldDataTypes.VarcharBoolean));
            _fields.Add(new DataDictionaryAssistantField("wy_cde", "Code", "Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wy_desc", "Description", "Description", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("wy_flexpen", "Flexible Pension", "Flexible Pension", FieldDataTypes.VarcharBoolean));
            _fields.Add(Field_wy_holable());
            _fields.Add(new DataDictionaryAssistantField("wy_mask", "N/L mask flag", "N/L mask flag", FieldDataTypes.VarcharBoolean));
            _fields.Add(Field_wy_mhol());
            _fields.Add(new DataDictionaryAssistantField("wy_moddate", "Last Modified", "Last Modified", FieldDataTypes.DBDate));
            _fields.Add(Field_wy_negbal());
            _fields.Add(Field_wy_niable());
            _fields.Add(new DataDictionaryAssistantField("wy_nlcd", "NL Account", "NL Account", FieldDataTypes.Character));
            _fields.Add(Field_wy_pbal());
            _fields.Add(Field_wy_penable());
            _fields.Add(new DataDictionaryAssistantField("wy_pencd", "Pension Scheme Code", "Pension Scheme Code", FieldDataTypes.Character));
            // The percentage on base is typed Int like the other counters here, so any fractional
            // percentage cannot be expressed through this field's type.
            _fields.Add(new DataDictionaryAssistantField("wy_perc", "% on base", "% on base", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("wy_pwxtsht", "PWX Timesheets indicator", "PWX Timesheets indicator", FieldDataTypes.VarcharBoolean));
            _fields.Add(Field_wy_pzero());
            _fields.Add(Field_wy_retain());
            _fields.Add(new DataDictionaryAssistantField("wy_salsac", "Sal. Sac.", "Sal. Sac.", FieldDataTypes.VarcharBoolean));
            _fields.Add(Field_wy_salstyp());
            _fields.Add(Field_wy_sspable());
            _fields.Add(Field_wy_taxable());
            _fields.Add(new DataDictionaryAssistantField("wy_trvtyp", "Triv. Comm. Type", "Triv. Comm. Type", FieldDataTypes.Int));
            _fields.Add(Field_wy_type());
        }

        #endregion

        #region Initialise Field objects

        /// <summary>
        /// The attachment order type is an Int column, but its shortlist codes are passed as the
        /// strings "0" to "11". A stored 3, for example, is matched by the code "3" and shown as
        /// DEO.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_aotype()
        {
            var f = new DataDictionaryAssistantField("wy_aotype", "Attach. Order Type", "Attach. Order Type", FieldDataTypes.Int);
            // Each shortlist entry takes the stored code, a name without spaces or punctuation,
            // and two labels; here the two labels are always the same text.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "nonAO", "non-AO", "non-AO"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "PriorityAEO", "Priority AEO", "Priority AEO"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "NonPriorityAEO", "Non-Priority AEO", "Non-Priority AEO"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "DEO", "DEO", "DEO"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "CCAEO", "CCAEO", "CCAEO"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "CTAEO", "CTAEO", "CTAEO"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "EA", "EA", "EA"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "CMA", "CMA", "CMA"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "AdminFee", "Admin Fee", "Admin Fee"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("9", "MCF", "MCF", "MCF"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("10", "DEATable", "DEA Table", "DEA Table"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "DEAFixed", "DEA Fixed", "DEA Fixed"));
            return f;
        }

        /// <summary>
        /// Three codes cover this flag: an empty value and "N" both show as No, and only "Y" shows
        /// as Yes, so a blank column reads as No. The empty code uses the name "no" and "N" uses
        /// "No", which keeps the two names distinct.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_holable()
        {
            var f = new DataDictionaryAssistantField("wy_holable", "Hol'able", "Hol'able", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Same three-code pattern as wy_holable: blank and "N" both mean No, and "Y" means Yes.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_mhol()
        {
            var f = new DataDictionaryAssistantField("wy_mhol", "Mult. Holiday", "Mult. Holiday", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Although captioned Neg. Hol, this field uses the same blank, "N" and "Y" shortlist as
        /// the other Character yes/no flags.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_negbal()
        {
            var f = new DataDictionaryAssistantField("wy_negbal", "Neg. Hol", "Neg. Hol", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Another Character yes/no flag with the same three codes, in which blank and "N" both
        /// show as No.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_niable()
        {
            var f = new DataDictionaryAssistantField("wy_niable", "NI'able", "NI'able", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Yes/no flag controlling Print Balance, with the same shortlist in which a blank value
        /// counts as No.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_pbal()
        {
            var f = new DataDictionaryAssistantField("wy_pbal", "Print Balance", "Print Balance", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Same three-code pattern: blank or "N" gives No, and "Y" gives Yes.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_penable()
        {
            var f = new DataDictionaryAssistantField("wy_penable", "Pens'able", "Pens'able", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Prt If Zero flag with the shared three-code shortlist, in which a blank value counts as
        /// No.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_pzero()
        {
            var f = new DataDictionaryAssistantField("wy_pzero", "Prt If Zero", "Prt If Zero", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Retain flag with the shared three-code shortlist, in which a blank value counts as No.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_retain()
        {
            var f = new DataDictionaryAssistantField("wy_retain", "Retain", "Retain", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Int field with codes "0" to "2": 0 is not salary sacrifice, 1 is pension, and 2 is
        /// other. It pairs with the wy_salsac VarcharBoolean field, which carries no shortlist.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_salstyp()
        {
            var f = new DataDictionaryAssistantField("wy_salstyp", "Sal. Sac. Type", "Sal. Sac. Type", FieldDataTypes.Int);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NotSalSac", "Not sal. sac.", "Not sal. sac."));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Pension", "Pension", "Pension"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Other", "Other", "Other"));
            return f;
        }

        /// <summary>
        /// SSP'able flag with the shared three-code shortlist, in which a blank value counts as No.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_sspable()
        {
            var f = new DataDictionaryAssistantField("wy_sspable", "SSP'able", "SSP'able", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Taxable flag with the shared three-code shortlist, in which a blank value counts as No.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_taxable()
        {
            var f = new DataDictionaryAssistantField("wy_taxable", "Taxable", "Taxable", FieldDataTypes.Character);
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return f;
        }

        /// <summary>
        /// Single-letter type codes for the record, 25 entries in all. A blank value is an ordinary
        /// payment or deduction, and each letter selects a specific kind of item.
        /// </summary>
        private DataDictionaryAssistantField Field_wy_type()
        {
            var f = new DataDictionaryAssistantField("wy_type", "Type", "Type", FieldDataTypes.Character);
            // The empty code is a real entry, not a default. A row whose wy_type is blank is
            // listed as Payment/Deduction.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "PaymentOrDeduction", "Payment/Deduction", "Payment/Deduction"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Accumul", "Accumul.", "Accumul."));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "Benefit", "Benefit", "Benefit"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "Charity", "Charity", "Charity"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "OSPPBirth", "OSPP Birth", "OSPP Birth"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "OSPPAdopt", "OSPP Adopt", "OSPP Adopt"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "SAP", "SAP", "SAP"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "HolPay", "Hol Pay", "Hol Pay"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "CIHP", "CIHP", "CIHP"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("J", "AsShppBr", "AS/ShPP Br", "AS/ShPP Br"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("K", "AsShppAd", "AS/ShPP Ad", "AS/ShPP Ad"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("L", "SLoan", "Student Loan", "Student Loan"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "SMP", "SMP", "SMP"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "NIAdjustment", "NI Adjustment", "NI Adjustment"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "AttOrd", "Att.Ord.", "Att.Ord."));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Pension", "Pension", "Pension"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "Reducing", "Reducing", "Reducing"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "SSP", "SSP", "SSP"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "SMPTopup", "SMP TopUp", "SMP TopUp"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("V", "EEsAvc", "E'es AVC", "E'es AVC"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "TaxCr", "Tax Cr.", "Tax Cr."));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("X", "EErsPen", "E'ers Pen", "E'ers Pen"));
            // Entries are added in the order shown, with U, G and Q coming after X, so this
            // shortlist is not sorted by code. Y and Z are the only capital letters with no entry.
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("U", "SPBP", "SPBP", "SPBP"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("G", "PostGraduateLoan", "Postgraduate Loan", "Postgraduate Loan"));
            f.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Q", "SNCP", "SNCP", "SNCP"));
            return f;
        }
        #endregion
    }
}
