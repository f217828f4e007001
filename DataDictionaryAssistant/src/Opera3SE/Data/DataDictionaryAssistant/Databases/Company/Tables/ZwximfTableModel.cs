/*
 * Describes the "zwximf" table to the data dictionary in the same shape as the other table model:
 * constant module, caption, name and availability flags, joins supplied from outside through
 * AddJoin, and a field list built on the first read of Fields. Its fields record a table name and
 * a field name together with previous, new and current values. Each of those values has both a
 * Text column and a Memo column, and a Logical flag field sits alongside them. No field here has a
 * shortlist.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class ZwximfTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Built once by InitialiseFieldList on the first read of Fields and cached after that.
		/// </summary>
		List<IDataDictionaryField> _fields;
		IDataDictionaryDatabase _database = null;
		/// <summary>
		/// Filled only by AddJoin; this class adds no joins of its own.
		/// </summary>
		List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		internal ZwximfTableModel(IDataDictionaryDatabase parentDatabase)
		{
			this._database = parentDatabase;
		}

		internal void AddJoin(IDataDictionaryJoin join)
		{
			_joins.Add(join);
		}

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get
			{
				return this._database;
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get
			{
				// Returns the underlying list itself, so joins registered after the call still
				// show up in the returned collection.
				return _joins;
			}
		}

		string IDataDictionaryTable.Module
		{
			get
			{
				return "System";
			}
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get
			{
				return "Y";
			}
		}

		string IDataDictionaryTable.Caption
		{
			get
			{
				return "PWX Changed Fields";
			}
		}

		string IDataDictionaryTable.TableName
		{
			get
			{
				return "zwximf";
			}
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get
			{
				return false;
			}
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get
			{
				return false;
			}
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
			get
			{
				// The first read builds the list; each later read wraps the same cached list in a
				// new read-only view.
				if (_fields == null)
					this.InitialiseFieldList();

				return _fields.AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			get
			{
				// Filters by reference on the child side and copies with ToList, so the returned
				// set does not track later AddJoin calls.
				return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
			}
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			get
			{
				return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
			}
		}

		private void InitialiseFieldList()
		{
			// Fields exposes fields in the order they are added here: the standard date, id and
			// state fields come first, then the zf_ fields sorted by name.
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField(fieldName: "datecreated", caption: "Date created", description: "Date created", fieldDataType: FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "datemodified", caption: "Date modified", description: "Date modified", fieldDataType: FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "id", caption: "Unique ID", description: "Unique ID", fieldDataType: FieldDataTypes.AutoInc));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "sq_crdate", caption: "Creation Date", description: "Creation Date", fieldDataType: FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "sq_crtime", caption: "Creation Time", description: "Creation Time", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "state", caption: "State", description: "State", fieldDataType: FieldDataTypes.State));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_frnname", caption: "Opera 3 Field Friendly Name", description: "Opera 3 Field Friendly Name", fieldDataType: FieldDataTypes.Text));
			// zf_newval and zf_newvalm share the caption "New Field Value" and differ only in Text
			// versus Memo type, so a caption alone does not identify a field. The same holds for
			// the other two value pairs below.
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_newval", caption: "New Field Value", description: "New Field Value", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_newvalm", caption: "New Field Value", description: "New Field Value", fieldDataType: FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_o3field", caption: "Opera 3 Field Name", description: "Opera 3 Field Name", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_o3table", caption: "Opera 3 Table Name", description: "Opera 3 Table Name", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_oldval", caption: "Previous Field Value", description: "Previous Field Value", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_oldvalm", caption: "Previous Field  Value", description: "Previous Field  Value", fieldDataType: FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_op3val", caption: "Opera 3 Field Value", description: "Opera 3 Field Value", fieldDataType: FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_op3valm", caption: "Opera 3 Field value", description: "Opera 3 Field value", fieldDataType: FieldDataTypes.Memo));
			// Same caption as zh_pwxcrid in the zwximc model; this class declares no join between
			// the two.
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_pwxcrid", caption: "PWX Change Request ID", description: "PWX Change Request ID", fieldDataType: FieldDataTypes.Text));
			// Typed Logical, the only boolean field in this table.
			_fields.Add(new DataDictionaryAssistantField(fieldName: "zf_usememo", caption: "Use Memo Field Flag", description: "Use Memo Field Flag", fieldDataType: FieldDataTypes.Logical));

		}

	}
}
