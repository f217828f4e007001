/*
 * Describes the company table "nclndd" to the data dictionary assistant as fixed metadata: its
 * module, caption, reporting flags, column list and joins. The column list is built on the first
 * read of Fields and kept for later reads. Six of the columns are integer status codes, and each
 * gets the same shortlist from a small helper. Joins are added from outside through AddJoin.
 * ParentJoins and ChildJoins then sort them by which end of each join refers to this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class NclnddTableModel: IDataDictionaryTable
	{
		/// <summary>
		/// Stored exactly as passed to the constructor, with no null check, and returned unchanged
		/// by Database.
		/// </summary>
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Stays null until the first read of Fields fills it, so other code here must not use it
		/// directly before that.
		/// </summary>
		private List<IDataDictionaryField> _fields;
		/// <summary>
		/// Starts empty and only grows through AddJoin. Nothing removes entries or rejects
		/// duplicates, so a join added twice is listed twice.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so instances can only be made inside this assembly, normally by the owning
		/// database model.
		/// </summary>
		internal NclnddTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without checking whether the join actually refers to this table. A join that
		/// names neither end as this instance shows up in Joins but in neither ParentJoins nor
		/// ChildJoins.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
		/// <summary>
		/// Returns the backing list itself, typed as a read-only collection rather than copied.
		/// Callers holding it will see joins added later.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
		/// <summary>
		/// These metadata members return constant literals, so every instance reports the same
		/// module, caption and table name.
		/// </summary>
		string IDataDictionaryTable.Module { get { return "Nominal Ledger"; } }
		string IDataDictionaryTable.ModuleShortCode { get { return "N"; } }
		string IDataDictionaryTable.Caption { get { return "NL Calendar Details"; } }
		string IDataDictionaryTable.TableName { get { return "nclndd"; } }
		bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
		bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
		/// <summary>
		/// Fills the list on the first call, then reuses it. Each call returns a new read-only
		/// wrapper over the same list, in the order InitialiseFieldList added the fields.
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
		/// <summary>
		/// Selects the joins in which this instance is the child, using reference equality through
		/// the interface. A new list is built on every call.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
		/// <summary>
		/// The mirror of ParentJoins. A join whose parent and child are both this instance appears
		/// in both results.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

		/// <summary>
		/// Replaces _fields with a new list and adds the 22 columns in alphabetical order of column
		/// name. Most columns are plain; the status columns come from the helpers below so that
		/// their shortlists are attached.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Binary));
			_fields.Add(new DataDictionaryAssistantField("ncd_desc", "Period Description", "Period Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ncd_endate", "Period End Date", "Period End Date", FieldDataTypes.Date));
			// The fastat, nlstat, plstat, slstat, ststat and wgstat columns are built by helpers
			// because each carries a code list.
			_fields.Add(Field_ncd_fastat());
			_fields.Add(new DataDictionaryAssistantField("ncd_memo", "Memo", "Memo", FieldDataTypes.Memo));
			_fields.Add(Field_ncd_nlstat());
			_fields.Add(new DataDictionaryAssistantField("ncd_period", "Period No.", "Period No.", FieldDataTypes.Integer));
			_fields.Add(Field_ncd_plstat());
			_fields.Add(Field_ncd_slstat());
			_fields.Add(new DataDictionaryAssistantField("ncd_stdate", "Period Start Date", "Period Start Date", FieldDataTypes.Date));
			_fields.Add(Field_ncd_ststat());
			_fields.Add(Field_ncd_wgstat());
			_fields.Add(new DataDictionaryAssistantField("ncd_year", "Year", "Year", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
		}

		/// <summary>
		/// Builds an integer field whose shortlist maps the string codes "0", "1" and "2" to Open,
		/// Blocked and Closed. A stored 1, for example, is shown as Blocked.
		/// </summary>
		private DataDictionaryAssistantField Field_ncd_fastat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("ncd_fastat", "FA Period Status", "FA Period Status", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Open", "Open", "Open"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Blocked", "Blocked", "Blocked"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Closed", "Closed", "Closed"));
			return field;
		}

		/// <summary>
		/// Same three codes as Field_ncd_fastat, for the NL period status column.
		/// </summary>
		private DataDictionaryAssistantField Field_ncd_nlstat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("ncd_nlstat", "NL Period Status", "NL Period Status", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Open", "Open", "Open"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Blocked", "Blocked", "Blocked"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Closed", "Closed", "Closed"));
			return field;
		}

		/// <summary>
		/// Same three codes, for the PL period status column.
		/// </summary>
		private DataDictionaryAssistantField Field_ncd_plstat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("ncd_plstat", "PL Period Status", "PL Period Status", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Open", "Open", "Open"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Blocked", "Blocked", "Blocked"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Closed", "Closed", "Closed"));
			return field;
		}

		/// <summary>
		/// Same three codes, for the SL period status column.
		/// </summary>
		private DataDictionaryAssistantField Field_ncd_slstat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("ncd_slstat", "SL Period Status", "SL Period Status", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Open", "Open", "Open"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Blocked", "Blocked", "Blocked"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Closed", "Closed", "Closed"));
			return field;
		}

		/// <summary>
		/// Same three codes, for the stock period status column.
		/// </summary>
		private DataDictionaryAssistantField Field_ncd_ststat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("ncd_ststat", "Stock Period Status", "Stock Period Status", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Open", "Open", "Open"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Blocked", "Blocked", "Blocked"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Closed", "Closed", "Closed"));
			return field;
		}

		/// <summary>
		/// Same three codes, for the payroll period status column. A change to the shared code list
		/// has to be repeated in all six helpers.
		/// </summary>
		private DataDictionaryAssistantField Field_ncd_wgstat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("ncd_wgstat", "Payroll Period Status", "Payroll Period Status", FieldDataTypes.Integer);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Open", "Open", "Open"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Blocked", "Blocked", "Blocked"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Closed", "Closed", "Closed"));
			return field;
		}

	}
}
