/*
 * Describes one Payroll table for the data dictionary. Fixed metadata comes from constant getters,
 * the column list is built on the first read of Fields, and joins are pushed in from outside
 * through AddJoin. The table keeps its parent database and one join list as shared state.
 * ParentJoins and ChildJoins both filter that list by which end of a join points at this instance.
 * Joins returns the list itself, so joins added later are visible through it, while ParentJoins
 * and ChildJoins return snapshots taken at the moment of the read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WpdeptTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it once, and later reads
        /// reuse the same list.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal WpdeptTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        /// <summary>
        /// Appends without a duplicate check, so the same join added twice appears twice in Joins
        /// and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        
        /// <summary>
        /// Every interface member here except Fields is implemented explicitly, so it can only be
        /// reached through an IDataDictionaryTable reference.
        /// </summary>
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
            get { return "PWX Departments"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "wpdept"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both availability flags are false for this table, unlike the two pension tables
            // below, which return true for both.
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get 
            {
                if (this._fields == null)
                    InitialiseFieldList();
                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Matches by reference, not equality, so a join must hold this exact instance; a self
            // join with both ends set to this table appears here and in ChildJoins.
            get { return this._joins.Where(j => object.ReferenceEquals(j.ChildTable, this)).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return this._joins.Where(j => object.ReferenceEquals(j.ParentTable, this)).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Seven columns in a fixed order, and callers see them in this order because the list
            // is returned without sorting.
            this._fields = new List<IDataDictionaryField>();
            this._fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.LongVarChar));
            this._fields.Add(new Core.DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.VarChar));
            this._fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.ByFlags));
            this._fields.Add(new Core.DataDictionaryAssistantField("wpss_dept", "PSS Department Code", "PSS Department Code", FieldDataTypes.VarChar));
            this._fields.Add(new Core.DataDictionaryAssistantField("wpss_name", "PSS Department Name", "PSS Department Name", FieldDataTypes.VarChar));
        }
    }
}
