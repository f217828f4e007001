/*
 * Describes the purchase ledger "palloc" allocations table to the data dictionary assistant: fixed
 * module, caption and availability flags, a field list and a set of joins. The field list is built
 * lazily on the first read of Fields by InitialiseFieldList, which adds plain fields directly and
 * calls a builder for each field that carries a shortlist of coded values. Joins are added from
 * outside through AddJoin into one list. The ParentJoins and ChildJoins views split that list by
 * which end of each join is this same instance, and they re-filter on every read, so they show
 * whatever has been added by then.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class PallocTableModel : IDataDictionaryTable
    {
		#region Fields
        /// <summary>
        /// Stays null until Fields is first read; the null check in Fields is the only sign of
        /// whether the list has been built.
        /// </summary>
        private List<IDataDictionaryField> _fields;
		#endregion //Fields

		#region DataDictionaryAssistant_Properties
		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		private IDataDictionaryDatabase _database = null;
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		/// <summary>
		/// Holds every join added, whether this table is the parent or the child end; the Joins
		/// property exposes this live list, so later AddJoin calls show up through it.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		string IDataDictionaryTable.Module { get { return "Purchase Ledger";}}
		string IDataDictionaryTable.ModuleShortCode { get { return "P";}}
		string IDataDictionaryTable.Caption { get { return "Allocations";}}
		string IDataDictionaryTable.TableName { get { return "palloc";}}
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; }}
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; }}
		#endregion //DataDictionaryAssistant_Properties
		/// <summary>
		/// Only stores the owning database; no fields or joins are created here, so a new instance
		/// starts with an empty join list and an unbuilt field list.
		/// </summary>
		internal PallocTableModel(IDataDictionaryDatabase parentDatabase)
        {
			_database = parentDatabase; 
        }
        #region Fields
        /// <summary>
        /// The first get builds the list and later gets reuse it; AsReadOnly wraps the same list
        /// rather than copying it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get { if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly(); }
        }
        #endregion // Fields    
        #region Joins
        /// <summary>
        /// Joins in which this table is the child end, that is, the joins leading up to a parent
        /// table. The match uses reference equality, so a join pointing at a different instance of
        /// this model is not counted. Each read builds a new snapshot list.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => ReferenceEquals(j.ChildTable, this) ).ToList().AsReadOnly();}}
		/// <summary>
		/// Mirror of ParentJoins: joins whose parent end is this instance. A join with this
		/// instance at both ends would appear in both views.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => ReferenceEquals(j.ParentTable, this) ).ToList().AsReadOnly();}}
        /// <summary>
        /// Joins are appended without null or duplicate checks, so adding the same join twice lists
        /// it twice in every view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
			_joins.Add(join);
        }
        #endregion //Joins
        #region Initialise Field Metadata
        /// <summary>
        /// Creates a new list each time it runs, and the order of the adds is the order callers
        /// see: columns sorted by name, 33 in all, with the al_ prefixed columns before
        /// datecreated, datemodified, id and state.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
			// Arguments are the column name, two text values that are identical for every field in
			// this table, and the data type.
			_fields.Add(new DataDictionaryAssistantField("al_account", "Account", "Account", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("al_acnt", "Bank Account", "Bank Account", FieldDataTypes.Character));
			// Fields with coded values come from builder methods, so their shortlist is complete
			// before the field joins the list.
			_fields.Add(Field_al_adjsv( ));
			_fields.Add(new DataDictionaryAssistantField("al_advind", "Advanced Indicator", "Advanced Indicator", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("al_advtran", "Advanced Source Tran", "Advanced Source Tran", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("al_bacsid", "BACS System", "BACS System", FieldDataTypes.Number));
			_fields.Add(Field_al_cheq( ));
			_fields.Add(new DataDictionaryAssistantField("al_cnclchq", "Holds Cancelled Cheques", "Holds Cancelled Cheques", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("al_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Character));
			_fields.Add(Field_al_ctype( ));
			_fields.Add(new DataDictionaryAssistantField("al_date", "Date", "Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("al_dval", "Debit Value", "Debit Value", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("al_fcurr", "F.Currency", "F.Currency", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("al_fdec", "F.Decimal Places", "F.Decimal Places", FieldDataTypes.Number));
			_fields.Add(new DataDictionaryAssistantField("al_fdval", "Foreign Disc. Value", "Foreign Disc. Value", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("al_forigvl", "Foreign Orignal Val", "Foreign Orignal Val", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("al_fval", "Foreign Value", "Foreign Value", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("al_origval", "Original Value", "Original Value", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("al_payday", "Paid Date", "Paid Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("al_payee", "Payee Name", "Payee Name", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("al_payflag", "Paid Flag", "Paid Flag", FieldDataTypes.Number));
			_fields.Add(Field_al_payind( ));
			_fields.Add(new DataDictionaryAssistantField("al_preprd", "Previous Period Indicator", "Previous Period Indicator", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("al_ref1", "Reference", "Reference", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("al_ref2", "Second Reference", "Second Reference", FieldDataTypes.Character));
			_fields.Add(Field_al_rem( ));
			_fields.Add(Field_al_type( ));
			_fields.Add(new DataDictionaryAssistantField("al_unique", "Unique field", "Unique field", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("al_val", "Value", "Value", FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
		/// <summary>
		/// Declared as a Number field, yet its shortlist codes are passed as the strings "0", "1"
		/// and "2".
		/// </summary>
		private DataDictionaryAssistantField Field_al_adjsv()
		{
			DataDictionaryAssistantField field =	new DataDictionaryAssistantField("al_adjsv", "Sett. Disc. VAT Adj.", "Sett. Disc. VAT Adj.", FieldDataTypes.Number);
			// Each shortlist value takes the stored code, an identifier with no spaces, and two
			// display texts.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "0",	"NoAdjustment", "No Adjustment", "No Adjustment"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "1",	"SettDiscVATAdjustment", "Settlement Discount VAT Adjustment", "Settlement Discount VAT Adjustment"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "2",	"GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));
			return field;
		}
		/// <summary>
		/// Six codes for the cheque field; the display text differs from the identifier where the
		/// identifier is abbreviated, as with ECB shown as ECashbook.
		/// </summary>
		private DataDictionaryAssistantField Field_al_cheq()
		{
			DataDictionaryAssistantField field =	new DataDictionaryAssistantField("al_cheq", "Cheque", "Cheque", FieldDataTypes.Character);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "",	"Other", "Other", "Other"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "B",	"BACS", "BACS", "BACS"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "C",	"Cheque", "Cheque", "Cheque"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "E",	"ECB", "ECashbook", "ECashbook"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "L",	"Cancelled", "Cancelled", "Cancelled"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "S",	"BACSOnAccount", "BACS on account", "BACS on account"));
			return field;
		}
		/// <summary>
		/// Five codes for the credit type, including an entry for a blank code.
		/// </summary>
		private DataDictionaryAssistantField Field_al_ctype()
		{
			DataDictionaryAssistantField field =	new DataDictionaryAssistantField("al_ctype", "Cr.Type", "Cr.Type", FieldDataTypes.Character);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "",	"Unallocated", "Unallocated", "Unallocated"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "A",	"Allocated", "Allocated", "Allocated"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "C",	"Cheque", "Cheque", "Cheque"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "O",	"OnAccount", "On Account", "On Account"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "P",	"Payment", "Payment", "Payment"));
			return field;
		}
		/// <summary>
		/// Shortlist order follows the order of the adds, so F is listed after P rather than
		/// alphabetically.
		/// </summary>
		private DataDictionaryAssistantField Field_al_payind()
		{
			DataDictionaryAssistantField field =	new DataDictionaryAssistantField("al_payind", "Paid Indicator", "Paid Indicator", FieldDataTypes.Character);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "A",	"Alloc", "Alloc", "Alloc"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "B",	"Balance", "Balance", "Balance"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "P",	"Paid", "Paid", "Paid"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "F",	"FinalPayment", "Final payment", "Final payment"));
			return field;
		}
		/// <summary>
		/// Two of the four codes share the display text No, with identifiers that differ only in
		/// letter case, so the identifier alone tells them apart.
		/// </summary>
		private DataDictionaryAssistantField Field_al_rem()
		{
			DataDictionaryAssistantField field =	new DataDictionaryAssistantField("al_rem", "Remark", "Remark", FieldDataTypes.Character);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "",	"no", "No", "No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "N",	"No", "No", "No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "Y",	"Yes", "Yes", "Yes"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "X",	"Locked", "Locked", "Locked"));
			return field;
		}
		/// <summary>
		/// Seven transaction type codes; CreditNote is the only identifier here whose display text,
		/// Cr.Note, is abbreviated.
		/// </summary>
		private DataDictionaryAssistantField Field_al_type()
		{
			DataDictionaryAssistantField field =	new DataDictionaryAssistantField("al_type", "Type", "Type", FieldDataTypes.Character);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "I",	"Invoice", "Invoice", "Invoice"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "C",	"CreditNote", "Cr.Note", "Cr.Note"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "A",	"Adjust", "Adjust", "Adjust"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "D",	"Discount", "Discount", "Discount"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "P",	"Payment", "Payment", "Payment"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "F",	"Refund", "Refund", "Refund"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue( "B",	"BroughtForward", "Brought Forward", "Brought Forward"));
			return field;
		}
        #endregion //Initialise Field Metadata
    }
}
