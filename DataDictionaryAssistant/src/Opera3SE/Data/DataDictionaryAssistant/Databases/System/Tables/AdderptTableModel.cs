/*
 * Describes the adderpt table for the data dictionary. Constant metadata such as the module,
 * caption, table name and availability flags comes through explicit interface members. The owning
 * database is fixed at construction. Joins collect through AddJoin into one list that ParentJoins
 * and ChildJoins filter on each read. The field definitions are created on the first read of
 * Fields and reused after that.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
	using global::System.Linq;
	using global::System.Collections.Generic;

	using CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Data.DataDictionaryAssistant.Databases.Core;

	// ReSharper disable once RedundantNameQualifier
	public class AdderptTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Null until the first Fields read; the getter calls InitialiseFieldList only while this
		/// is null, so the list is built once per instance.
		/// </summary>
		private List<IDataDictionaryField> _fields;

		// ReSharper disable once InconsistentNaming
		private IDataDictionaryDatabase _database = null;
		
		// ReSharper disable once InconsistentNaming
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal AdderptTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// No duplicate or null check: whatever is passed is appended and shows up in Joins and in
		/// whichever filtered view matches it.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			this._joins.Add(join);
		}
		
		IDataDictionaryDatabase IDataDictionaryTable.Database => this._database;

		/// <summary>
		/// Returns the underlying list itself behind a read-only type, so later AddJoin calls are
		/// visible through it.
		/// </summary>
		global::System.Collections.Generic.IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => this._joins;
		
		string IDataDictionaryTable.Module => "System";

		string IDataDictionaryTable.ModuleShortCode => "Y";
		
		string IDataDictionaryTable.Caption => "Report email details";
		
		string IDataDictionaryTable.TableName => "adderpt";
		
		bool IDataDictionaryTable.IsAvailableInXRL => false;

		bool IDataDictionaryTable.IsAvailableInReportingServices => false;

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (this._fields == null)
					this.InitialiseFieldList();

				// AsReadOnly gives a new wrapper on each call, but every wrapper reads the same
				// list, so callers cannot add or remove fields through it.
				return this._fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Selects joins where this instance is the child side, using reference comparison; a fresh
		/// list is built on every read.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
		
		/// <summary>
		/// Mirror of ParentJoins, keeping joins whose parent side is this instance; a join naming
		/// this table on both sides appears in both views.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
		
		/// <summary>
		/// Fields are in alphabetical order by column name. er_body holds the long email body, so it
		/// is Memo; id and state are whole numbers.
		/// </summary>
		private void InitialiseFieldList()
		{
			// Each entry gives the column name, the same caption text twice, and the data type
			// used for that column.
			this._fields = new List<IDataDictionaryField>();
			
			this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			this._fields.Add(new DataDictionaryAssistantField("er_attname", "Attachment Filename", "Attachment Filename", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("er_body", "Body", "Body", FieldDataTypes.Memo));
			this._fields.Add(new DataDictionaryAssistantField("er_modules", "Modules", "Modules", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("er_recpnt", "Recipient", "Recipient", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("er_reptid", "Report", "Report", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("er_reptnam", "Report name", "Report name", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("er_subject", "Subject", "Subject", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("er_verdgts", "Attachment file version digits", "Attachment file version digits", FieldDataTypes.Long));
			this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
			this._fields.Add(new DataDictionaryAssistantField("maintag", "Main Tag", "Main Tag", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("product", "Product", "Product", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
			this._fields.Add(new DataDictionaryAssistantField("verno", "Version Number", "Version Number", FieldDataTypes.Text));
		}
	}
}
