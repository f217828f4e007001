/*
 * Describes the nominal ledger cost centre table for the data dictionary, with a fixed module,
 * caption, table name and flags. Joins are stored in one list through AddJoin, and the parent and
 * child views filter it by this table's role in each join. Field definitions are created on first
 * access to Fields and cached.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NcntrTableModel : IDataDictionaryTable
    {
        
        /// <summary>
        /// Left null until the first read of Fields triggers InitialiseFieldList; later reads reuse
        /// the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Every registered join goes here regardless of direction; ParentJoins and ChildJoins
        /// select from it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal NcntrTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking, so a repeated join appears more than once.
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
            // The underlying list itself is returned, so later AddJoin calls are visible through
            // it.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Nominal Ledger"; }
        }
        
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "N"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Cost Centres"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "ncntr"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get 
            {
                if (_fields == null) InitialiseFieldList();
                // The returned wrapper is read-only, but it is backed by the cached list.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps joins whose ChildTable is this exact instance. A join whose ParentTable is
            // this table goes to ChildJoins instead.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Eight fields are added in name order, and that order is what Fields exposes.
            _fields = new List<IDataDictionaryField>();

            // Field: datecreated
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.TYPE_D));
            // Field: datemodified
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.TYPE_D));
            // Field: id
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.TYPE_I));
            // Field: nc_cntr
            _fields.Add(new DataDictionaryAssistantField("nc_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.TYPE_C));
            // Field: nc_crbudg
            _fields.Add(new DataDictionaryAssistantField("nc_crbudg", "Credit Budget", "Credit Budget", FieldDataTypes.TYPE_F));
            // Field: nc_desc
            _fields.Add(new DataDictionaryAssistantField("nc_desc", "Description", "Description", FieldDataTypes.TYPE_C));
            // Field: nc_extcode
            _fields.Add(new DataDictionaryAssistantField("nc_extcode", "External Cost Centre", "External Cost Centre", FieldDataTypes.TYPE_C));
            // Field: state
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.TYPE_M));
        }
    }
}
