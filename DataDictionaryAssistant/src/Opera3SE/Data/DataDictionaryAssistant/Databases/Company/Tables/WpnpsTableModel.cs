/*
 * Describes a third Payroll table, available in XRL and Reporting Services, through fixed metadata
 * getters, a join list filled by AddJoin, and a lazily built list of seven plain columns with no
 * shortlists. Joins flow one way: outside code adds them, and the Joins, ParentJoins and
 * ChildJoins getters all read the same list. ParentJoins and ChildJoins filter that list by which
 * end of each join refers to this instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WpnpsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first Fields read triggers InitialiseFieldList.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal WpnpsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        /// <summary>
        /// Each call appends without checking for duplicates, so a join added twice is reported
        /// twice by every join getter.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return this._database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return this._joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Pension Pay. Sources"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "wpnps"; }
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
                // The null check means the list is built only once; every later read returns a
                // wrapper over the same seven entries.
                if (this._fields == null)
                    InitialiseFieldList();
                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Returns joins where this instance is the child end. For example, with one join from
            // this table to a parent table and one to a child table, this returns the first join
            // and ChildJoins returns the second.
            get { return this._joins.Where(j => object.ReferenceEquals(j.ChildTable, this)).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return this._joins.Where(j => object.ReferenceEquals(j.ParentTable, this)).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // The first four columns match those of the two tables above; the code, description
            // and memo columns follow.
            this._fields = new List<IDataDictionaryField>();
            this._fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.LongVarChar));
            this._fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.ByFlags));
            this._fields.Add(new Core.DataDictionaryAssistantField("wpo_code", "Pen. Pay Source Code", "Pen. Pay Source Code", FieldDataTypes.VarChar));
            this._fields.Add(new Core.DataDictionaryAssistantField("wpo_desc", "Description", "Description", FieldDataTypes.VarChar));
            this._fields.Add(new Core.DataDictionaryAssistantField("wpo_memo", "Memo", "Memo", FieldDataTypes.Memo));
        }
    }
}
