/*
 * Describes the dmeqskill table to the data dictionary: its fixed metadata, a six-column list that
 * is built lazily, and the joins that link it to other tables. The owning database comes through
 * the internal constructor, and joins are fed in afterwards through AddJoin. ParentJoins and
 * ChildJoins both filter that one shared join list by which side of each join this instance is on.
 * Apart from Fields, every member can be reached only through an IDataDictionaryTable reference.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmeqskillTableModel : IDataDictionaryTable
    {
        internal DmeqskillTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without a duplicate check, so adding the same join twice makes it show up twice
        /// in Joins and in whichever filtered view matches it.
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
            // Returns the live list itself, so joins added later through AddJoin also appear in a
            // collection obtained earlier.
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
            get { return "Equipment Skills"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmeqskill"; }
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
                // The column list is built on the first read and then reused.
                if(_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list instead of copying it, so callers see the same
                // columns but cannot add or remove any.
                return _fields.AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Columns are added in name order, and Fields returns them in this order.
            _fields.Add(new DataDictionaryAssistantField("code", "Skill Code", "Skill Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("eregid", "Equipment Id", "Equipment Id", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Boolean));
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps joins whose child side is this exact instance, compared by reference.
                // ToList takes a snapshot, so joins added afterwards are not in the returned
                // collection.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The mirror of ParentJoins: it keeps joins where this instance is the parent, and
                // it is also a snapshot taken at the time of the call.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
    }
}
