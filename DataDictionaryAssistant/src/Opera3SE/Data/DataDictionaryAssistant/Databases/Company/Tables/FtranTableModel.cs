using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	/// <summary>
	/// Data dictionary entry for the fixed-asset transactions table "ftran". The module, caption,
	/// table name and availability flags are fixed values. Joins are added from outside through
	/// AddJoin, and fields are built the first time Fields is read.
	/// </summary>
	public class FtranTableModel : IDataDictionaryTable
	{
		//This holds a list of possible fields
		private List<IDataDictionaryField> _fields;

		//Backing field for the database
		private IDataDictionaryDatabase _database = null;

		/// <summary>
		/// List of joins available for this table
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


		/// <summary>
		/// Constructs the table, taking the parent database as a parameter so we can make it member of its child databases collection
		/// </summary>
		/// <param name="parentDatabase"></param>
		internal FtranTableModel(IDataDictionaryDatabase parentDatabase)
		{
			//Assign our database
			_database = parentDatabase;
		}

		/// <summary>
		/// Adds a join to our collection
		/// </summary>
		/// <param name="join"></param>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			// Joins are not checked for null or duplicates, so adding the same join twice makes it
			// appear twice in Joins, ParentJoins and ChildJoins.
			_joins.Add(join);
		}

		/// <summary>
		/// Reference to the owner database
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		/// <summary>
		/// Reference to all joins that use this table as their "parent" or our table. Not *from* our table. So if our table had 3 joins
		/// - one from our table to "ingrMain", one from "someOtherTable" to our table, 
		/// and one from ourTable to "someOtherTable" we would expect to see the "someOtherTable" to "our table" join
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Hands back the live list itself rather than a copy. The list was added to through
			// AddJoin, so a caller holding this collection will see joins added after it was read.
			// A caller could also cast it back to List and change it.
			get { return _joins; }
		}


		/// <summary>
		/// The module this table belongs to
		/// </summary>
		string IDataDictionaryTable.Module
		{
			// Module and ModuleShortCode ("F") are meant to go together, so change them together.
			get { return "Fixed Assets"; }
		}

		/// <summary>
		/// The shortcode for our infocentre module
		/// </summary>
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "F"; }
		}

		/// <summary>
		/// The friendly name of this table
		/// </summary>
		string IDataDictionaryTable.Caption
		{
			get { return "Transactions"; }
		}

		/// <summary>
		/// The name of the table
		/// </summary>
		string IDataDictionaryTable.TableName
		{
			// This must match the real table name in the database. Everything else in this class
			// describes that table's columns.
			get { return "ftran"; }
		}

		/// <summary>
		/// Flag to indicate if the table is available in Infocentre
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}

		/// <summary>
		/// Flag to inicate whether the table is available in SOP or Infocentre
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}

		/// <summary>
		/// returns available fields
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The field list is built lazily on first read and then cached. This check is not
				// locked, so two threads reading at the same time could both build a list, and the
				// last one assigned would win.
				if (_fields == null) InitialiseFieldList();
				// AsReadOnly wraps the cached list rather than copying it. Each call returns a new
				// wrapper over the same field objects.
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// A public property giving read only access to a collection of joins where this table is the child
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Picks out joins whose ChildTable is this instance. The match is by reference
				// (==), so a join only shows up here if it holds this exact table object and not
				// just another model with the same name. A new list is built on every call, so
				// callers get a snapshot that does not change when AddJoin runs later.
				return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// A public property giving read only access to a collection of joins where this table is the parent
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				// Same as ParentJoins but matches on ParentTable. One join whose parent and child
				// are both this table would show up in both collections.
				return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Initialises the list of fields available for this table
		/// </summary>
		private void InitialiseFieldList()
		{
			// The order of the Add calls sets the order in which Fields lists them. After the two
			// audit date columns they run alphabetically by column name, and id and state come
			// last. A new field should go in its sorted place so that order stays the same.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated" /* Name of field */ , "Date created" /* Field name */ , "Date created" /* Field description */ , FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified" /* Name of field */ , "Date modified" /* Field name */ , "Date modified" /* Field description */ , FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ft_asset" /* Name of field */ , "Asset" /* Field name */ , "Asset" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_cntr" /* Name of field */ , "Cost Centre" /* Field name */ , "Cost Centre" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_comment" /* Name of field */ , "Ext. Comments" /* Field name */ , "Ext. Comments" /* Field description */ , FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("ft_curcost" /* Name of field */ , "Current Cost" /* Field name */ , "Current Cost" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_date" /* Name of field */ , "Date" /* Field name */ , "Date" /* Field description */ , FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ft_deprtd" /* Name of field */ , "Depreciation TD" /* Field name */ , "Depreciation TD" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_deprtp" /* Name of field */ , "Depreciation Value" /* Field name */ , "Depreciation Value" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_deprty" /* Name of field */ , "Depreciation TY" /* Field name */ , "Depreciation TY" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_deprun" /* Name of field */ , "Depreciation Run" /* Field name */ , "Depreciation Run" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_dispno" /* Name of field */ , "Disp Number" /* Field name */ , "Disp Number" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_inputby" /* Name of field */ , "Input By" /* Field name */ , "Input By" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_lifeuse" /* Name of field */ , "Life Used" /* Field name */ , "Life Used" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_loc" /* Name of field */ , "Location" /* Field name */ , "Location" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_nasset" /* Name of field */ , "New Asset Code" /* Field name */ , "New Asset Code" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_newnldp" /* Name of field */ , "New Nominal Account" /* Field name */ , "New Nominal Account" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_nldp" /* Name of field */ , "Org Depr TP A/C" /* Field name */ , "Org Depr TP A/C" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_nsub" /* Name of field */ , "New Sub Code" /* Field name */ , "New Sub Code" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_oldcntr" /* Name of field */ , "Old Cost Centre" /* Field name */ , "Old Cost Centre" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_oldloc" /* Name of field */ , "Old Location" /* Field name */ , "Old Location" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_oldnldp" /* Name of field */ , "Old Nominal Account" /* Field name */ , "Old Nominal Account" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_period" /* Name of field */ , "Period" /* Field name */ , "Period" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_qty" /* Name of field */ , "Quantity" /* Field name */ , "Quantity" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_ref1" /* Name of field */ , "Comments" /* Field name */ , "Comments" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_seq" /* Name of field */ , "Seq No (Deprec)" /* Field name */ , "Seq No (Deprec)" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("ft_sub" /* Name of field */ , "Sub Asset" /* Field name */ , "Sub Asset" /* Field description */ , FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("ft_trnsfr" /* Name of field */ , "Transferred To NL" /* Field name */ , "Transferred To NL" /* Field description */ , FieldDataTypes.Logical));
			// ft_type is built by its own method because, unlike the other fields, it carries a
			// shortlist of allowed codes. It stays at this point so the list keeps its
			// alphabetical order.
			_fields.Add(Field_ft_type());
			_fields.Add(new DataDictionaryAssistantField("ft_writdwn" /* Name of field */ , "Written Down" /* Field name */ , "Written Down" /* Field description */ , FieldDataTypes.Logical));
			_fields.Add(new DataDictionaryAssistantField("ft_year" /* Name of field */ , "Year" /* Field name */ , "Year" /* Field description */ , FieldDataTypes.Currency));
			_fields.Add(new DataDictionaryAssistantField("id" /* Name of field */ , "Id" /* Field name */ , "Id" /* Field description */ , FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("state" /* Name of field */ , "State" /* Field name */ , "State" /* Field description */ , FieldDataTypes.Binary));
		}
		/// <summary>
		/// Builds the transaction-type field and its ten allowed codes: A, D, E, M, O, P, R, S, T
		/// and Y. Each call returns a new field object.
		/// </summary>
		private DataDictionaryAssistantField Field_ft_type()
		{
			// Each shortlist entry pairs a one-letter stored value with a constant name. The
			// constant name has no spaces (for example "DepAlloconDisposed"), while the
			// descriptions hold the readable text. Two entries should not use the same letter or
			// the same constant name, since AddShortlistValue here does nothing to stop it.
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("ft_type" /* Name of field */ , "Type" /* Field name */ , "Type" /* Field description */ , FieldDataTypes.Character);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A" /* Value */ , "Addition" /* Constant */ , "Addition" /* Value description */ , "Addition" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D" /* Value */ , "DepreciationAllocation" /* Constant */ , "Depreciation Allocation" /* Value description */ , "Depreciation Allocation" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E" /* Value */ , "DepAlloconDisposed" /* Constant */ , "Depreciation Allocation on Disposed Item" /* Value description */ , "Depreciation Allocation on Disposed Item" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M" /* Value */ , "Renumber" /* Constant */ , "Renumber" /* Value description */ , "Renumber" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O" /* Value */ , "Override" /* Constant */ , "Override" /* Value description */ , "Override" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P" /* Value */ , "PeriodDepreciation" /* Constant */ , "Period Depreciation" /* Value description */ , "Period Depreciation" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R" /* Value */ , "Revalue" /* Constant */ , "Revalue" /* Value description */ , "Revalue" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S" /* Value */ , "Disposal" /* Constant */ , "Disposal" /* Value description */ , "Disposal" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T" /* Value */ , "Transfer" /* Constant */ , "Transfer" /* Value description */ , "Transfer" /* Constant description */ ));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y" /* Value */ , "PreviousYearsAdjustment" /* Constant */ , "Previous Years Adjustment" /* Value description */ , "Previous Years Adjustment" /* Constant description */ ));
			return field;
		}
	}
}
