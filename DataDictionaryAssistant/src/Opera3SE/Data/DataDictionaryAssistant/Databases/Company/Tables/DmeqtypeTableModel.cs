/*
 * Describes the dmeqtype table to the data dictionary: its fixed metadata, six columns created on
 * first use, and the joins that connect it to other tables. The parent database is set once in the
 * internal constructor, and joins are supplied later through AddJoin into a single list.
 * ParentJoins and ChildJoins select from that list according to whether this instance is the child
 * or the parent of each join. Only Fields is public, and everything else needs an
 * IDataDictionaryTable reference.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
	public class DmeqtypeTableModel : IDataDictionaryTable
	{
        internal DmeqtypeTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check is made, so a join added twice is listed twice.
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
            // This is the same list AddJoin writes to, not a copy, so it reflects every later
            // addition.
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
            get { return "Equipment Types"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmeqtype"; }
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
                // The list is created only once, on the first access to Fields.
                if(_fields == null)
                    InitialiseFieldList();

                // The result is a read-only wrapper over the cached list, not a copy of it.
                return _fields.AsReadOnly();
            }
		}

		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			// Entries are added in order of column name, which is also the order Fields exposes.
			_fields.Add(new DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("descript", "Descript", "Descript", FieldDataTypes.Text));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Int));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Boolean));
		}

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Matches by reference on the child side, and copies the result with ToList so it
                // does not change after the call.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Same as ParentJoins, but matches joins whose parent side is this instance.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
    }
}
