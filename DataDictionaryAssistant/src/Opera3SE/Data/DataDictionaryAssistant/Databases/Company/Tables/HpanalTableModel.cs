/*
 * Describes one purchase ledger history table for a data dictionary. Fixed metadata (module,
 * caption, table name and two availability flags) comes from explicit interface members, and the
 * field list is built on the first read of Fields and then reused. Joins are not built here: the
 * owning database code registers them through AddJoin into one shared list. ParentJoins and
 * ChildJoins each filter that list by which side of the join this table is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HpanalTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, when InitialiseFieldList fills it. Later reads
        /// reuse the same list.
        /// </summary>
        List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin, whichever side of the join this table is on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the table. The given database is
        /// what the Database property returns.
        /// </summary>
        internal HpanalTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Nothing checks for duplicates, so adding a join twice makes it appear twice in Joins and
        /// in the filtered lists. A join that names this table on neither side still shows in Joins
        /// but in neither filtered list.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region Interface Implementations

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so joins added later through AddJoin are
        /// visible to callers who already hold it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Purchase Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "P"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "History"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "hpanal"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Public, unlike the interface members, so callers can read it without casting to the
        /// interface. Each read wraps the cached list in a new read-only view over the same data.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Selects joins where this table is the child, which are the links up to its parents.
            // The match uses reference equality on the interface. The result is a snapshot list,
            // so later AddJoin calls do not change it.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Columns are added in alphabetical order of column name, and Fields keeps that order.
        /// Each simple entry passes the column name, two identical captions and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("pa_account", "Account", "Account", FieldDataTypes.Int));
            // Fields that carry shortlists come from helper methods, so their values are attached
            // before the field joins the list.
            _fields.Add(this.Field_pa_adjsv());
            _fields.Add(this.Field_pa_advance());
            _fields.Add(new DataDictionaryAssistantField("pa_ancode", "Analysis Code", "Analysis Code", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_box1", "Update box 1 on VAT Return", "Update box 1 on VAT Return", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("pa_box6", "Update box 6 on VAT Return", "Update box 6 on VAT Return", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("pa_daccnt", "Supply Account", "Supply Account", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_jccode", "Cost Code", "Cost Code", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_jcstdoc", "Job", "Job", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_jline", "Job Line", "Job Line", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_job", "Nominal Department", "Nominal Department", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_jphase", "Phase", "Phase", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_memo", "Memo", "Memo", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("pa_project", "Nominal Project", "Nominal Project", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_pvaimp", "PVA import", "PVA import", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("pa_qty", "Quantity", "Quantity", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("pa_supanal", "Supplier Anal Code", "Supplier Anal Code", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_suptype", "Supplier Type", "Supplier Type", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("pa_trdate", "Date", "Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("pa_trref", "Reference", "Reference", FieldDataTypes.Int));
            _fields.Add(this.Field_pa_trtype());
            _fields.Add(new DataDictionaryAssistantField("pa_trvalue", "Value", "Value", FieldDataTypes.Decimal));
            // This column has no concrete data type.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Undefined));
        }

        /// <summary>
        /// Each shortlist entry gives the stored value, an identifier and two captions. For
        /// example, a stored "1" maps to the identifier SettDiscVATAdjustment.
        /// </summary>
        private DataDictionaryAssistantField Field_pa_adjsv()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pa_adjsv", "Sett. Disc. VAT Adj.", "Sett. Disc. VAT Adj.", FieldDataTypes.Decimal);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement Discount VAT Adjustment", "Settlement Discount VAT Adjustment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));
            return field;
        }

        private DataDictionaryAssistantField Field_pa_advance()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pa_advance", "Advanced", "Advanced", FieldDataTypes.Int);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return field;
        }

        /// <summary>
        /// Only two stored codes are listed: "I" shows as Invoice and "C" as Cr.Note.
        /// </summary>
        private DataDictionaryAssistantField Field_pa_trtype()
        {
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("pa_trtype", "Type", "Type", FieldDataTypes.Int);
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));
            return field;
        }
    }
}
