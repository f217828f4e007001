namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	using System.Collections.Generic;
	using System.Linq;
	using Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

	/// <summary>
	/// Describes the ndetl table of the Nominal Ledger module for the data dictionary. Joins are
	/// registered through AddJoin, and ParentJoins and ChildJoins are derived from them on each
	/// read.
	/// </summary>
	public class NdetlTableModel : IDataDictionaryTable
	{
		private IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Holds joins on both sides. The table's role in each join is decided when ParentJoins or
		/// ChildJoins is read, by comparing the join's ChildTable or ParentTable with this instance
		/// by reference.
		/// </summary>
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
		private List<IDataDictionaryField> _fields;

		/// <summary>
		/// Internal constructor
		/// </summary>
		internal NdetlTableModel(IDataDictionaryDatabase parentDatabase)
		{
			// Kept as given and exposed through Database. A null parent is stored without
			// complaint.
			_database = parentDatabase;
		}

		/// <summary>
		/// This is used to add a join to a table
		/// This isn't distinguished in the interface as we don't want to give joins any more exposure
		/// Than the Join collections as perceived by the table, it's just to hide the method itself from the rest of the system
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
		{
			// Duplicates are not filtered, so adding the same join twice makes it appear twice in
			// Joins, ParentJoins and ChildJoins. A null join is stored as given, and the
			// ParentJoins and ChildJoins filters would then throw when they read its tables.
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
		string IDataDictionaryTable.Caption => "Pre-Journals";

		/// <summary>
		/// The table name within the database
		/// </summary>
		string IDataDictionaryTable.TableName => "ndetl";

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
				// The field list is built only on the first read of Fields and reused afterwards,
				// so InitialiseFieldList runs at most once per instance as long as _fields is
				// never reset to null.
				if (_fields == null)
					InitialiseFieldList();

				// AsReadOnly wraps the cached list without copying it, so every caller sees the
				// same field objects in the order InitialiseFieldList added them.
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
		/// Builds the column descriptions for ndetl. It is called only from the Fields getter, the
		/// first time that getter is read.
		/// </summary>
		private void InitialiseFieldList()
		{
			// The list is assigned before it is filled, so Fields never sees a null list once this
			// method has started.
			_fields = new List<IDataDictionaryField>();

			// Fields are listed in the order added here, which is the order consumers of Fields
			// receive them. Each entry passes the column name, then the same caption twice, then
			// the data type.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("nd_account", "Account", "Account", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_comm", "Comment", "Comment", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_cramnt", "Credit Amount", "Credit Amount", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_dramnt", "Debit Amount", "Debit Amount", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_fcdec", "FC.Decimals", "FC.Decimals", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_fcmult", "FC.Multiply", "FC.Multiply", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Bool));
			_fields.Add(new DataDictionaryAssistantField("nd_fcrate", "Exchange Rate", "Exchange Rate", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_fcurr", "Currency", "Currency", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_fvalue", "Foreign Value", "Foreign Value", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_job", "Nominal Department", "Nominal Department", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_project", "Nominal Project", "Nominal Project", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_recno", "Record Number", "Record Number", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_ref", "Reference", "Reference", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_taxdate", "Tax Point Date", "Tax Point Date", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("nd_tfcdec", "TFC.Decimals", "TFC.Decimals", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_tfcmult", "TFC.Multiply", "TFC.Multiply", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Bool));
			_fields.Add(new DataDictionaryAssistantField("nd_tfcrate", "To Exchange Rate", "To Exchange Rate", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_tfcurr", "To Currency", "To Currency", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_tfvalue", "To Foreign Value", "To Foreign Value", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("nd_vatcde", "VAT Code", "VAT Code", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_vattyp", "VAT Type", "VAT Type", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
			_fields.Add(new DataDictionaryAssistantField("nd_vatval", "VAT Value", "VAT Value", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));

		}
	}
}
