using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Dynamic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Class to represent the DmsstageTableModel. 
    /// </summary>
    public class DmsstageTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Joins in both directions share this list. ParentJoins and ChildJoins build a new
        /// filtered copy on each call, so a join added later will not appear in a copy taken
        /// earlier.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Constructor
        /// </summary>
        internal DmsstageTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds a join between this table and another - can be used both as a parent join and a child join for the same field.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Adding the same join twice duplicates it. A self-join appears in both ParentJoins
            // and ChildJoins.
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
        string IDataDictionaryTable.Caption { get { return "Sales Stages"; } }

        /// <summary>
        /// Returns the database table name.
        /// </summary>
        string IDataDictionaryTable.TableName { get { return "dmsstage"; } }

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
                // The fields are built lazily on the first read and cached for later reads.
                if (_fields == null) InitialiseFieldList();
                // The list is returned as a read-only view, so the cached field set cannot be
                // altered by callers.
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
            // Columns follow alphabetical order of their database names. Keep that order when
            // editing.
            _fields = new List<IDataDictionaryField>();
            // Unlike the other fields, the short caption here ("Code") differs from the long
            // description.
            _fields.Add(new Core.DataDictionaryAssistantField("code", "Sale Stage Code", "Code", FieldDataTypes.CharacterString));
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("descript", "Sale Stage Description", "Description", FieldDataTypes.CharacterString));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
            // percentage is declared as a character string, so generated code and reports treat it
            // as text rather than as a number.
            _fields.Add(new Core.DataDictionaryAssistantField("percentage", "Percentage Chance Of Closure", "% Chance of Closure", FieldDataTypes.CharacterString));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
    }
}
