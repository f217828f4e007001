/*
 * Describes the addegrp table for the data dictionary. Fixed metadata comes from explicit
 * IDataDictionaryTable members, fields are built lazily, and joins are registered from outside.
 * The owning database is set once at construction, and AddJoin feeds the single join list that the
 * parent and child views filter.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
	using global::System.Linq;
	using global::System.Collections.Generic;

	using CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Data.DataDictionaryAssistant.Databases.Core;

	// ReSharper disable once RedundantNameQualifier
	public class AddegrpTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
		/// reads wrap the same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;

		// ReSharper disable once InconsistentNaming
		private IDataDictionaryDatabase _database = null;
		
		// ReSharper disable once InconsistentNaming
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal AddegrpTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// Appends without a duplicate check, so adding the same join twice makes it appear twice
		/// in Joins and in the parent or child views.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			this._joins.Add(join);
		}
		
		IDataDictionaryDatabase IDataDictionaryTable.Database => this._database;

		/// <summary>
		/// Hands out the live join list typed as read-only, so joins added later through AddJoin
		/// are visible to a caller already holding it.
		/// </summary>
		global::System.Collections.Generic.IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => this._joins;
		
		string IDataDictionaryTable.Module => "System";

		string IDataDictionaryTable.ModuleShortCode => "Y";
		
		string IDataDictionaryTable.Caption => "Report email groups";
		
		string IDataDictionaryTable.TableName => "addegrp";
		
		bool IDataDictionaryTable.IsAvailableInXRL => false;

		bool IDataDictionaryTable.IsAvailableInReportingServices => false;

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				if (this._fields == null)
					this.InitialiseFieldList();

				return this._fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Keeps joins whose child side is this instance, compared by reference; each read builds a
		/// new list, so an earlier result does not see later joins.
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
		
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
		
		private void InitialiseFieldList()
		{
			// Entries are in alphabetical order by column name; each passes the column name, the
			// same caption text twice, and the data type.
			this._fields = new List<IDataDictionaryField>();
			
			this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			this._fields.Add(new DataDictionaryAssistantField("eg_group", "Field group", "Field group", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("eg_grptext", "Group text", "Group text", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("eg_modules", "Modules", "Modules", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("eg_order", "Group Order", "Group Order", FieldDataTypes.Long));
			this._fields.Add(new DataDictionaryAssistantField("eg_reptid", "Report", "Report", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Double));
			this._fields.Add(new DataDictionaryAssistantField("maintag", "Main Tag", "Main Tag", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("product", "Product", "Product", FieldDataTypes.Text));
			this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
			this._fields.Add(new DataDictionaryAssistantField("verno", "Version Number", "Version Number", FieldDataTypes.Text));
		}
	}
}
