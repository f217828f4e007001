/*
 * Describes the dmstype table to the data dictionary with fixed module, caption and availability
 * metadata. The column list is built on first access and then cached. Joins are collected through
 * AddJoin and filtered on demand into parent and child views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmstypeTableModel
        : IDataDictionaryTable
    {
        /// <summary>
        /// Left null until the first Fields read triggers InitialiseFieldList. After that the same
        /// list is reused.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmstypeTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check is made, so the same join added twice is reported twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins; 
        string IDataDictionaryTable.Module => "Sales Pipeline Management";
        string IDataDictionaryTable.ModuleShortCode => "X";
        string IDataDictionaryTable.Caption => "Sales Opp.Type";
        string IDataDictionaryTable.TableName => "dmstype";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Keeps joins whose ChildTable is this exact instance, compared by reference. The snapshot
        /// list is rebuilt on each read. ChildJoins below does the same with ParentTable.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); 
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); 

        private void InitialiseFieldList()
        {
            // Entries run in alphabetical order of column name.
            _fields = new List<IDataDictionaryField>();
            // Here the second and third strings differ, unlike the other entries, so the two
            // captions are not interchangeable for code and descript.
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("code", "Sales Type Code", "Code", FieldDataTypes.Character));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("descript", "Sales Type Description", "Description", FieldDataTypes.Character));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.ByteArray));
        }
    }
}
