/*
 * Describes the dmxsory table of the company database as a data dictionary entry, built the same
 * way as the other table models: fixed module, caption, name and flags, a lazily built column
 * list, and joins registered after construction through AddJoin. Fields builds its six columns on
 * first read and keeps them; ParentJoins and ChildJoins filter the registered joins by which end
 * is this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
	using Core;

    public class DmxsoryTableModel : IDataDictionaryTable
    {
		private List<IDataDictionaryField> _fields;
		private IDataDictionaryDatabase _database = null;
		private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #region IDataDictionaryTable
		internal DmxsoryTableModel(IDataDictionaryDatabase parentDatabase)
        {
			_database = parentDatabase;
		}

		/// <summary>
		/// No duplicate check, so a join added twice is listed twice.
		/// </summary>
		internal void AddJoin(IDataDictionaryJoin join)
        {
			_joins.Add(join);
		}
		IDataDictionaryDatabase IDataDictionaryTable.Database
        {
			get { return _database; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
			// Returns the underlying list, not a copy, so it reflects later AddJoin calls.
			get { return _joins; }
		}
		string IDataDictionaryTable.Module
        {
			get { return "Service Management"; }
		}
		string IDataDictionaryTable.ModuleShortCode
        {
			get { return "T"; }
		}
		string IDataDictionaryTable.Caption
        {
			get { return "Helpdesk Accessories"; }
		}
		string IDataDictionaryTable.TableName
        {
			get { return "dmxsory"; }
		}
		bool IDataDictionaryTable.IsAvailableInXRL
        {
			get { return true; }
		}
		bool IDataDictionaryTable.IsAvailableInReportingServices
        {
			get { return true; }
		}

		public IReadOnlyCollection<IDataDictionaryField> Fields
        {
			get
			{
				if (_fields == null) { InitialiseFieldList(); }
				return _fields.AsReadOnly();
			}
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
			// A snapshot of the joins where this table is the child end; ChildJoins below takes
			// those where it is the parent.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}
        #endregion

        /// <summary>
        /// Six columns in alphabetical order of name, each using the same text for both captions.
        /// </summary>
        private void InitialiseFieldList()
        {
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Decimal));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
			_fields.Add(new DataDictionaryAssistantField("xscode", "Code", "Code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("xsdesc", "Description", "Description", FieldDataTypes.String));
        }
    }
}
