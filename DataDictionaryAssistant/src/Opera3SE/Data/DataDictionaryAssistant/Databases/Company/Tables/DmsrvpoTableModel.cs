using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Dynamic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Class to represent the DmsrvpoTableModel. 
    /// </summary>
    public class DmsrvpoTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// A single list holds joins in both directions. The ParentJoins and ChildJoins properties
        /// select from it by comparing the join's table references with this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Constructor
        /// </summary>
        internal DmsrvpoTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds a join between this table and another - can be used both as a parent join and a child join for the same field.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Joins are appended without any duplicate check. A join with this table on both sides
            // is reported as both a parent join and a child join.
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
        string IDataDictionaryTable.Module { get { return "Service Management"; } }

        /// <summary>
        /// Returns the returns the short code of the module that the database table belongs to.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode { get { return "T"; } }

        /// <summary>
        /// Returns the caption.
        /// </summary>
        string IDataDictionaryTable.Caption { get { return "Contract Purchase Or"; } }

        /// <summary>
        /// Returns the database table name.
        /// </summary>
        string IDataDictionaryTable.TableName { get { return "dmsrvpo"; } }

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
                // The field list is built once, on first access, and the same list is reused on
                // every later read.
                if (_fields == null) InitialiseFieldList();
                // Callers receive a read-only wrapper over the list, so they cannot change the
                // field set.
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
            // Columns are listed in alphabetical order of their database name. New columns should
            // be inserted where they fall in that order.
            _fields = new List<IDataDictionaryField>();
            // LongMemo is used for free text, which may be longer than a CharacterString field
            // allows.
            _fields.Add(new Core.DataDictionaryAssistantField("cnotes", "Notes", "Notes", FieldDataTypes.LongMemo));
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.CharacterString));
            _fields.Add(new Core.DataDictionaryAssistantField("expiry", "Expiry Date", "Expiry Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
            _fields.Add(new Core.DataDictionaryAssistantField("licence", "Licence Reference", "Licence Reference", FieldDataTypes.CharacterString));
            // servid is a Long like id, which lets it be matched against a Long contract id in a
            // join.
            _fields.Add(new Core.DataDictionaryAssistantField("servid", "Contract ID", "Contract ID", FieldDataTypes.Long));
            _fields.Add(new Core.DataDictionaryAssistantField("startdate", "Start Date", "Start Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
            // supplier and supref are separate columns with similar captions. Code generated from
            // this list must use the column name, not the caption, to tell them apart.
            _fields.Add(new Core.DataDictionaryAssistantField("supplier", "Supplier Ref.", "Supplier Ref.", FieldDataTypes.CharacterString));
            _fields.Add(new Core.DataDictionaryAssistantField("supref", "Supplier Reference", "Supplier Reference", FieldDataTypes.CharacterString));
            _fields.Add(new Core.DataDictionaryAssistantField("trref", "Our Reference", "Our Reference", FieldDataTypes.CharacterString));
        }
    }
}
