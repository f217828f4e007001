using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Dynamic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Class to represent the DmsreasonTableModel. 
    /// </summary>
    public class DmsreasonTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// One list holds every join this table takes part in, whether as parent or child.
        /// ParentJoins and ChildJoins filter it on demand rather than keeping two separate lists.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Constructor
        /// </summary>
        internal DmsreasonTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // The owning database is fixed at construction and never changes afterwards.
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds a join between this table and another - can be used both as a parent join and a child join for the same field.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // There is no duplicate check, so adding the same join twice makes it appear twice in
            // Joins and in the filtered lists. A join whose parent and child are both this table
            // shows up in both ParentJoins and ChildJoins.
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the database to which this table belongs.
        /// </summary> 
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// Returns the list of tables joined from this table or to this table.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        /// <summary>
        /// Returns the module name that the database table belongs to.
        /// </summary>
        string IDataDictionaryTable.Module { get { return "Sales Pipeline Management"; } }

        /// <summary>
        /// Returns the returns the short code of the module that the database table belongs to.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode { get { return "X"; } }

        /// <summary>
        /// Returns the caption.
        /// </summary>
        string IDataDictionaryTable.Caption { get { return "Opp Result Reason"; } }

        /// <summary>
        /// Returns the database table name.
        /// </summary>
        string IDataDictionaryTable.TableName { get { return "dmsreason"; } }

        /// <summary>
        /// Returns true if the table is available to export in XRL
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        /// <summary>
        /// Returns true if the table is available as a data source a Report Schema Model
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        /// <summary>
        /// Returns the list of fields for the table
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get 
            {
                // The field list is built on first read, not in the constructor, so a table that
                // is never asked for its fields never allocates one. Once built it is reused on
                // every later read.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the list, so callers get a read-only view and cannot add or
                // remove fields through this property.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Returns the list of joins for which this table is the child of the join
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }

        /// <summary>
        /// Returns the list of joins for which this table is the parent of the join
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }


        /// <summary>
        /// Initialises the field list
        /// </summary>
        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of their database name. Keep that order when
            // adding a column.
            _fields = new List<IDataDictionaryField>();
            // The second argument is the long description and the third the short caption; here
            // they are the same text.
            _fields.Add(new Core.DataDictionaryAssistantField("code", "Sales Opp Reason Code", "Sales Opp Reason Code", FieldDataTypes.CharacterString));
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("descript", "Sales Opp Reason Description", "Sales Opp Reason Description", FieldDataTypes.CharacterString));
            // The id is a Long, so joins on it from other tables should use a Long column.
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
    }
}
