namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	using System.Collections.Generic;
	using System.Linq;
	using Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

	/// <summary>
	/// Describes the ndist table of the Nominal Ledger module, holding an account, a cost centre
	/// and a percentage per row. It is built only through the internal constructor.
	/// </summary>
	public class NdistTableModel : IDataDictionaryTable
	{
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// A join lands in ParentJoins or ChildJoins depending on whether this instance is its
		/// ChildTable or ParentTable, compared by reference.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		private List<IDataDictionaryField> _fields;

		/// <summary>
		/// Internal constructor
		/// </summary>
		internal NdistTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

		/// <summary>
		/// This is used to add a join to a table
		/// This isn't distinguished in the interface as we don't want to give joins any more exposure
		/// Than the Join collections as perceived by the table, it's just to hide the method itself from the rest of the system
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			// No check is made for duplicates or null, so each call adds one more entry to Joins
			// and to the derived join lists.
			_joins.Add(join);
		}

		/// <summary>
		/// The parent database model
		/// </summary>
		IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

		/// <summary>
		/// A collection of joins
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

		/// <summary>
		/// The module in which this table is defined
		/// </summary>
		string IDataDictionaryTable.Module => "Nominal Ledger";

		/// <summary>
		/// The short code of the module
		/// </summary>
		string IDataDictionaryTable.ModuleShortCode => "N";

		/// <summary>
		/// Pretty name/Caption
		/// </summary>
		string IDataDictionaryTable.Caption => "Distribution";

		/// <summary>
		/// The table name within the database
		/// </summary>
		string IDataDictionaryTable.TableName => "ndist";

		/// <summary>
		/// Availability of this table for use in XRL
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL => true;

		/// <summary>
		/// Availability of this table for use in reporting services
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInReportingServices => true;

		/// <summary>
		/// The Fields within the table
		/// </summary>
		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The field list is built on the first read and cached, so later reads return the
				// same entries.
				if (_fields == null)
					InitialiseFieldList();

				// The same underlying list is wrapped on each read, with no copy made.
				return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// The joins in which this table is the child
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

		/// <summary>
		/// The joins in which this table is the parent
		/// </summary>
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

		/// <summary>
		/// Builds the column descriptions for ndist. It is called only from the Fields getter, the
		/// first time that getter is read, and the order added here is the order Fields returns.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("nd_accnt", "Account", "Account", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_cntr", "Cost Centre", "Cost Centre", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_percent", "Percentage", "Percentage", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));

		}
	}
}
