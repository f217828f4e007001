/*
 * Describes the stock price list table "clist" to the data dictionary. It holds fixed metadata
 * (module, caption, table name and two availability flags), a field list built on first read, and
 * the joins that touch the table. Whoever creates the model passes in the parent database and then
 * registers joins through AddJoin. ParentJoins and ChildJoins both filter that one join list by
 * which side of each join refers to this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ClistTableModel : IDataDictionaryTable
    {

        /// <summary>
        /// Null until Fields is first read. InitialiseFieldList then fills it, and later reads
        /// reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields; 

        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds every join passed to AddJoin, whether this table is the parent or the child side.
        /// Nothing checks for duplicates, so adding one join twice makes it appear twice in every
        /// join view.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal ClistTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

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
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Stock Control"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "C"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Price List"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "clist"; }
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
                // The first read builds the eight fields and later reads skip this step. Each read
                // returns a new read-only wrapper over the same list, so callers cannot add or
                // remove fields.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // A join counts as a parent join when this instance is its child table, compared
                // by reference. The matches are copied into a new list at call time, so joins
                // added afterwards do not appear in it.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // The order of the Add calls is the order callers see in Fields. Each field here gets
            // the same text for both of its caption arguments.
            _fields = new List<IDataDictionaryField>() ;
             _fields.Add(new DataDictionaryAssistantField("cl_code", "Price List Code", "Price List Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("cl_curr", "F.Currency Code", "F.Currency Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("cl_desc", "Description", "Description", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));

            _fields.Add(new DataDictionaryAssistantField("cl_fcdec", "Decimal Places", "Decimal Places", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));

            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));

            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.BinaryLongText));
        }
    }
}
