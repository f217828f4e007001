/*
 * Describes the dodoc table for the data dictionary assistant. Fixed properties report its module,
 * caption, name and availability flags. Its field definitions are built on the first read of
 * Fields and kept for later reads. Joins are registered afterwards through AddJoin and kept in one
 * list, which ParentJoins and ChildJoins filter by which side of each join this instance sits on.
 * A caller constructs the model with its parent database, then adds joins, and may read fields at
 * any point.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Purchase Order Processing - Uncommitted Document (dodoc)
	/// </summary>
	public class DodocTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once, and every
		/// later read reuses the same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// Set only by the constructor and returned unchanged by the Database property.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join passed to AddJoin, whichever side of the join this table is on;
		/// ParentJoins and ChildJoins derive their results from this one list.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so only code in the same assembly creates instances; the parent database is
		/// stored exactly as passed.
		/// </summary>
		internal DodocTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking for null or duplicates, so a join added twice is reported twice
		/// by Joins and by whichever filtered view matches it.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		/// <summary>
		/// Returns the backing list itself, so joins added later also appear through a reference
		/// obtained earlier.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Purchase Order Processing"; }
		}

		/// <summary>
		/// Module, short code, caption and table name are constants shared by every instance, so
		/// they need no initialisation order.
		/// </summary>
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "D"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Uncommitted Document"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "dodoc"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			// Both availability flags are constant true, so the table is always offered to XRL and
			// to Reporting Services.
			get { return true; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}

		/// <summary>
		/// Unlike the other members, this is public rather than an explicit interface
		/// implementation, so it can be read through the class type as well as the interface.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get {
				// Builds the list lazily on first access; reads made after that skip construction
				// and return a new read-only wrapper over the same list.
				if (_fields == null)
					InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Selects joins in which this instance is the child table. The comparison is a
			// reference comparison against this exact object, and ToList copies the matches, so
			// joins added afterwards are not in a list already returned.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// The mirror of ParentJoins: selects joins in which this instance is the parent table,
			// again as a copied snapshot.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

		/// <summary>
		/// The order of the Add calls is the order Fields reports, which runs alphabetically by
		/// column name; changing it changes what consumers enumerate.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			// Each plain field passes the column name, then two display texts, then its data type.
			_fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"dc_account", @"Supplier", @"Supplier", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_apcln1", @"Cloned By", @"Cloned By", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_apcln2", @"Clone Of", @"Clone Of", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_apclnr", @"Cloned User", @"Cloned User", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_apemail", @"Originator Email", @"Originator Email", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_aperror", @"Error Details", @"Error Details", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_apordr", @"APA Order Reference", @"APA Order Reference", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_apreca", @"Recalled By", @"Recalled By", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_aprecdt", @"Recalled Date", @"Recalled Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"dc_apsmod", @"APA Status Modified", @"APA Status Modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"dc_apstat", @"AP Order Status", @"AP Order Status", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField(@"dc_contact", @"Contact", @"Contact", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_currcy", @"Currency", @"Currency", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_cwcode", @"Intended Warehouse", @"Intended Warehouse", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_delad1", @"Delivery Address 1", @"Delivery Address 1", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_delad2", @"Delivery Address 2", @"Delivery Address 2", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_delad3", @"Delivery Address 3", @"Delivery Address 3", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_delad4", @"Delivery Address 4", @"Delivery Address 4", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_deladpc", @"Delivery Post Code", @"Delivery Post Code", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_delfax", @"Delivery Fax Number", @"Delivery Fax Number", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_delnam", @"Delivery Name", @"Delivery Name", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_deltele", @"Delivery Phone No.", @"Delivery Phone No.", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_denial", @"Denial Reason", @"Denial Reason", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_dplace", @"Decimal Places", @"Decimal Places", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField(@"dc_exmult", @"Muliply Indicator", @"Muliply Indicator", FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField(@"dc_exrate", @"Exchange Rate", @"Exchange Rate", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField(@"dc_narr1", @"Narrative Line 1", @"Narrative Line 1", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_narr2", @"Narrative Line 2", @"Narrative Line 2", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_odisc", @"Overall Discount", @"Overall Discount", FieldDataTypes.Integer));
			// Delegated to a helper because this field carries a shortlist of coded values; it is
			// still inserted at its alphabetical position.
			_fields.Add(Field_dc_onorder());
			_fields.Add(new DataDictionaryAssistantField(@"dc_printed", @"Printed", @"Printed", FieldDataTypes.Logical));
			// Also built by a helper for its shortlist, keeping the alphabetical order of the
			// list.
			_fields.Add(Field_dc_prnstat());
			_fields.Add(new DataDictionaryAssistantField(@"dc_ref", @"Document Reference", @"Document Reference", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_ref2", @"Reference", @"Reference", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"dc_reqdat", @"Date Required", @"Date Required", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"dc_totval", @"Total Value", @"Total Value", FieldDataTypes.Integer));
			// The only field typed as Identity.
			_fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.Identity));
			_fields.Add(new DataDictionaryAssistantField(@"sq_amdate", @"Date Last Amendment", @"Date Last Amendment", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"sq_amtime", @"Time Last Amended", @"Time Last Amended", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"sq_amuser", @"User Last Amended", @"User Last Amended", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"sq_crdate", @"Date Created", @"Date Created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(@"sq_crtime", @"Time Created", @"Time Created", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField(@"sq_cruser", @"User Created", @"User Created", FieldDataTypes.Character));
			// sq_memo is the only field typed as Memo, and state below is the only field typed as
			// Blob.
			_fields.Add(new DataDictionaryAssistantField(@"sq_memo", @"Comments", @"Comments", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Blob));
		}

		/// <summary>
		/// Builds an integer field whose shortlist maps the stored values "0" through "4" to five
		/// states. Each entry gives the stored value, an identifier-style name and two display
		/// texts; for example, a stored "2" pairs with the name Ordered.
		/// </summary>
		private DataDictionaryAssistantField Field_dc_onorder()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField(@"dc_onorder", @"On Order", @"On Order", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"0", @"NotOrdered", @"Not on Order", @"Not on Order"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"1", @"Progress", @"Progress", @"Progress"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"2", @"Ordered", @"Ordered", @"Ordered"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"3", @"PProgressed", @"P/Progressed", @"P/Progressed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"4", @"PurchaseOrdered", @"Purchase Ordered", @"Purchase Ordered"));
			return field;
		}

		/// <summary>
		/// Builds a character field with six shortlist entries: single-letter codes E, F, P, R and
		/// S, plus a separate entry named NotPrinted. For instance, a stored "R" pairs with the
		/// name Reprinted and the display text RePrinted.
		/// </summary>
		private DataDictionaryAssistantField Field_dc_prnstat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField(@"dc_prnstat", @"Print Status", @"Print Status", FieldDataTypes.Character);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"", @"NotPrinted", @"Not Printed", @"Not Printed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"E", @"Emailed", @"Emailed", @"Emailed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"F", @"File", @"File", @"File"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"P", @"Printed", @"Printed", @"Printed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"R", @"Reprinted", @"RePrinted", @"RePrinted"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"S", @"Viewed", @"Viewed", @"Viewed"));
			return field;
		}
	}
}
