/*
 * Describes the Payroll "Departments" table (wdept) for a data dictionary: fixed metadata, a list
 * of seven fields built on first read of Fields, and joins that the owning assembly registers
 * after construction. ParentJoins and ChildJoins both filter the one shared join list by which
 * side of each join this instance sits on, comparing by reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables

{
    public class WdeptTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the list built by InitialiseFieldList
        /// for every later read.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and grows only through AddJoin, holding joins where this table is either
        /// the parent or the child side.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


        /// <summary>
        /// Constructor
        /// </summary>
        internal WdeptTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check, so a join added twice is listed twice in Joins, ParentJoins and
        /// ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        /// <summary>
        /// Get Parent Database
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }


        /// <summary>
        /// Get Joins
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list rather than a copy, so joins added later also appear through
            // earlier references.
            get { return _joins; }
        }


        /// <summary>
        /// Get Module
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Payroll";
            }
        }

        /// <summary>
        /// Get Module ShortCode
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        /// <summary>
        /// Get Caption
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "Departments"; }
        }

        /// <summary>
        /// Get Table Name
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "wdept";
            }
        }

        /// <summary>
        /// Is Available In XRL
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        /// <summary>
        /// Is Available In Reporting Services
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// Parent Joins
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Builds a new snapshot on each call. A join counts as a parent join when this
            // instance is its ChildTable, e.g. a join whose ChildTable is this wdept model appears
            // here and not in ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Child Joins
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins: keeps joins whose ParentTable is this same instance.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }


        /// <summary>
        /// Get Fields
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is built on the first call and reused after that.
                if (_fields == null)
                    InitialiseFieldList();

                // Wrapping in a read-only view stops callers from adding or removing fields.
                return _fields.AsReadOnly();
            }
        }


        /// <summary>
        /// Initialise Field List
        /// </summary>
        private void InitialiseFieldList()
        {
            // The order of these adds is the order callers see in Fields: system columns first,
            // then the wa_ columns.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Byte));
            _fields.Add(new DataDictionaryAssistantField("wa_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wa_dept", "Dept Code", "Dept Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wa_name", "Name", "Name", FieldDataTypes.String));
        }
    }
}
