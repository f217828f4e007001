/*
 * Describes the "crline" table to a data dictionary: its module, caption, availability flags,
 * field list and joins. The parent database is fixed when the object is built, and joins are added
 * afterwards through AddJoin into one shared list. ParentJoins and ChildJoins filter that list by
 * which side of each join this instance sits on. The field list is built on the first read of
 * Fields and reused after that.
 */
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class CrlineTableModel : IDataDictionaryTable
	{
		#region Local Store Fields

		/// <summary>
		/// Stays null until Fields is first read, when InitialiseFieldList fills it once.
		/// </summary>
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds every join that involves this table, on either side. The parent and child views
		/// split it by comparing each join's tables with this instance by reference.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		#endregion

		#region Constructor

		internal CrlineTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// There is no duplicate check, so adding the same join twice makes it appear twice in
		/// Joins and in the matching filtered view.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		#endregion

		#region Implemented Interface IDataDictionaryTable

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			// Returns the list object itself rather than a copy, so a caller holding it sees joins
			// added later through AddJoin.
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Stock Control"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "C"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "R.T.V. Lines"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "crline"; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}

		/// <summary>
		/// Unlike the other members, Fields is public rather than an explicit interface
		/// implementation, so it can be read through the class type directly.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// Only the first read builds the list. Each read then wraps the same cached list
				// in a new read-only view.
				if (_fields == null) InitialiseFieldList();
				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Parent joins are those where this table is the child. A join with this table on both
			// sides appears in both views. ToList takes a snapshot, so a collection returned
			// earlier does not show joins added afterwards.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Adds 29 fields, and Fields returns them in this order. For every field, the second and
		/// third arguments are the same text.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("ri_account", "Supplier Account", "Supplier Account", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_btchser", "Batch/Serial Nos", "Batch/Serial Nos", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("ri_cgline", "GRN Line Number", "GRN Line Number", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("ri_cgref", "GRN Reference", "GRN Reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_cnref", "Stock Reference", "Stock Reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_condit", "Receipt Condition", "Receipt Condition", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_cost", "Unit Cost", "Unit Cost", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("ri_desc", "Supp's description", "Supp's description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_line", "Line Number", "Line Number", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("ri_qtyret", "Quantity RTV'd", "Quantity RTV'd", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("ri_retdate", "Last Returned Date", "Last Returned Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ri_retware", "W'hse returned from", "W'hse returned from", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_rhref", "RTV Reference", "RTV Reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_rnote", "Return Note. Ref.", "Return Note. Ref.", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_status", "Status", "Status", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_supref", "Supplier Stock Ref", "Supplier Stock Ref", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ri_value", "Value of Delivery", "Value of Delivery", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("ri_weight", "Weight Received", "Weight Received", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));
			// Amendment and creation times are typed as String, while the matching dates use the
			// Date type.
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.SmallInteger));
		}

		#endregion
    }

}
