/*
 * Describes the sdealloct table to the data dictionary. It holds a fixed set of table facts
 * (module, caption, table name and availability flags), a field list built on first read, and a
 * list of joins supplied from outside. The owning database passes itself in at construction and
 * registers joins through AddJoin. ParentJoins and ChildJoins then filter that single join list by
 * which side of each join this exact instance sits on. Fields that carry a shortlist of coded
 * values are built by their own helper methods and added in sequence with the plain fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Most members are explicit IDataDictionaryTable implementations, so they can only be reached
	/// through the interface; Fields is the one public member.
	/// </summary>
	public class SdealloctTableModel : IDataDictionaryTable
	{
		#region Constructors

        /// <summary>
        /// Only code in the same assembly can create this model. The parent reference is stored as
        /// given, with no null check. Joins start empty and fields stay unbuilt until first
        /// requested.
        /// </summary>
        internal SdealloctTableModel(IDataDictionaryDatabase parentDatabase)
		{
			this._database = parentDatabase;
		}

		#endregion

		#region Private Member Variables

        /// <summary>
        /// Stays null until Fields is first read; the null value is what tells the getter it still
        /// has to build the list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created eagerly so AddJoin and the join properties work before any field access. It
        /// holds every join registered with this table, whichever side the table is on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		#endregion
		
		#region Internal Methods
		
		/// <summary>
		/// Appends without checking for duplicates. Registering the same join twice makes it appear
		/// twice in Joins and in whichever of ParentJoins or ChildJoins it matches.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
            this._joins.Add(join);
		}
		
		#endregion
		
		#region IDataDictionaryTable Members
		
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return this._database; }
		}

        /// <summary>
        /// Returns the backing list itself rather than a copy, so joins added later through AddJoin
        /// also show up in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
            get { return this._joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Sales Ledger"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "S"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Rectfd Alloc. Trans."; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "sdealloct"; }
		}

		/// <summary>
		/// Both availability flags are constant, so this table is always offered to XRL and to
		/// Reporting Services.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}

        bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}

		/// <summary>
		/// The first read builds the list through InitialiseFieldList; every later read reuses it.
		/// Each call returns a new read-only wrapper over the same underlying list.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if(this._fields == null)
					this.InitialiseFieldList();

				return this._fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
            // Selects joins whose child side is this table, i.e. the links leading up to its
            // parents. The match is by object reference, so a join built around a different
            // instance of this model is not counted. ToList takes a snapshot, unlike Joins. A join
            // with this table on both sides would appear here and in ChildJoins.
            get { return this._joins.Where(j => object.ReferenceEquals(j.ChildTable, this)).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
            // Mirror of ParentJoins: selects joins where this instance is the parent, again by
            // reference and as a snapshot.
            get { return this._joins.Where(j => object.ReferenceEquals(j.ParentTable, this)).ToList().AsReadOnly(); }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The order of the Add calls is the order Fields reports, which here is alphabetical by
		/// field name. The fields with shortlists are slotted into that same order through their
		/// helper methods.
		/// </summary>
		private void InitialiseFieldList()
		{
            this._fields = new List<IDataDictionaryField>();

            // For every plain field in this list, the second and third arguments carry the same
            // text.
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", @"Date created", FieldDataTypes.DTOleDate));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", @"Date modified", FieldDataTypes.DTOleDate));
            this._fields.Add(new DataDictionaryAssistantField("id", "Deallocation Line ID", @"Deallocation Line ID", FieldDataTypes.DTInteger));
            // Fields with coded values come from helper methods so their shortlist entries are
            // attached before the field joins the list.
            this._fields.Add(Field_sg_advance());
            this._fields.Add(new DataDictionaryAssistantField("sg_aeacnt", "Cashbook Account", @"Cashbook Account", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_aecntr", "Cashbook Cost Centre", @"Cashbook Cost Centre", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_aeid", "Cashbook Unique ID", @"Cashbook Unique ID", FieldDataTypes.DTInteger));
            this._fields.Add(new DataDictionaryAssistantField("sg_aeval1", "Cashbook Value (Before)", @"Cashbook Value (Before)", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_aeval2", "Cashbook Value (After)", @"Cashbook Value (After)", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_cbtype", "Cashbook Type", @"Cashbook Type", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_entry", "Cashbook Entry", @"Cashbook Entry", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_fcbal1", "Foreign Currency Bal (Before)", @"Foreign Currency Bal (Before)", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_fcbal2", "Foreign Currency Bal (After)", @"Foreign Currency Bal (After)", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_fcdec", "Foreign Currency Dec. Places", @"Foreign Currency Dec. Places", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_fcmult", "Foreign Currency Multiplies", @"Foreign Currency Multiplies", FieldDataTypes.DTBoolean));
            this._fields.Add(new DataDictionaryAssistantField("sg_fcrate", "Foreign Currency Rate", @"Foreign Currency Rate", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_fcurr", "Foreign Currency", @"Foreign Currency", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_fcval", "Foreign Currency Value", @"Foreign Currency Value", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_nacnt", "Nominal Account", @"Nominal Account", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_ncntr", "Nominal Cost Centre", @"Nominal Cost Centre", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_nkacnt", "Bank Account", @"Bank Account", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_nkbal1", "Nominal Value (Before)", @"Nominal Value (Before)", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_nkbal2", "Nominal Value (After)", @"Nominal Value (After)", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_nkcntr", "Cost Centre", @"Cost Centre", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_postid", "Posting Unique ID", @"Posting Unique ID", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_ref1", "Reference 1", @"Reference 1", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_ref2", "Reference 2", @"Reference 2", FieldDataTypes.DTChar));
            this._fields.Add(new DataDictionaryAssistantField("sg_removed", "Transaction Removed", @"Transaction Removed", FieldDataTypes.DTBoolean));
            this._fields.Add(new DataDictionaryAssistantField("sg_sfid", "Header Table ID", @"Header Table ID", FieldDataTypes.DTInteger));
            this._fields.Add(Field_sg_source());
            this._fields.Add(new DataDictionaryAssistantField("sg_trbal1", "Transaction Balance (Before)", @"Transaction Balance (Before)", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_trbal2", "Transaction Balance (After)", @"Transaction Balance (After)", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_trdate", "Transaction Date", @"Transaction Date", FieldDataTypes.DTOleDate));
            this._fields.Add(new DataDictionaryAssistantField("sg_trid", "Transaction Line ID", @"Transaction Line ID", FieldDataTypes.DTInteger));
            this._fields.Add(Field_sg_trtype());
            this._fields.Add(new DataDictionaryAssistantField("sg_trvalue", "Transaction Value", @"Transaction Value", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_vatval", "VAT Value", @"VAT Value", FieldDataTypes.DTDecimalSigned));
            this._fields.Add(new DataDictionaryAssistantField("sg_xratadj", "Exchange Rate Adjustment", @"Exchange Rate Adjustment", FieldDataTypes.DTBoolean));
            // The only field here declared as DTBinaryText; every other field uses the char,
            // integer, signed decimal, boolean or OLE date types.
            this._fields.Add(new DataDictionaryAssistantField("state", "State", @"State", FieldDataTypes.DTBinaryText));
		}

        /// <summary>
        /// Builds the advance indicator as a char field with three shortlist entries.
        /// </summary>
        private DataDictionaryAssistantField Field_sg_advance()
		{
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("sg_advance", "Advance Indicator", "Advance Indicator", FieldDataTypes.DTChar);

			// Both a blank code and N are labelled No, so a row with no indicator set reads the
			// same as one explicitly marked N. The second arguments of these two entries differ
			// only in letter case.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"", @"no", @"No", @"No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"N", @"No", @"No", @"No"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"Y", @"Yes", @"Yes", @"Yes"));

			return field;
		}

        private DataDictionaryAssistantField Field_sg_source()
		{
            // The field is declared as a signed decimal, yet its shortlist codes are given as the
            // strings 1 to 4. A stored value outside 1 to 4 has no entry in the shortlist.
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("sg_source", "Record Source", "Record Source", FieldDataTypes.DTDecimalSigned);

			// The last two arguments of each entry here are the lower-case form of the second
			// argument.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"1", @"Salloc", @"salloc", @"salloc"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"2", @"Stran", @"stran", @"stran"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"3", @"Aentry", @"aentry", @"aentry"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"4", @"Atran", @"atran", @"atran"));

			return field;
		}

        private DataDictionaryAssistantField Field_sg_trtype()
		{
            DataDictionaryAssistantField field = new DataDictionaryAssistantField("sg_trtype", "Transaction Type", "Transaction Type", FieldDataTypes.DTChar);

			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"A", @"Adjustment", @"Adjustment", @"Adjustment"));
			// The only entry in this method whose display text differs from its second argument:
			// BroughtForward is shown as B/Fwd.
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"B", @"BroughtForward", @"B/Fwd", @"B/Fwd"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"C", @"CreditNote", @"Credit Note", @"Credit Note"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"D", @"Discount", @"Discount", @"Discount"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"F", @"Refund", @"Refund", @"Refund"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"I", @"Invoice", @"Invoice", @"Invoice"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"R", @"Receipt", @"Receipt", @"Receipt"));

			return field;
		}

		#endregion
    }
}
