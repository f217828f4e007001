/*
 * Describes the company-database table "vcomm" (captioned Commodities, module Import Export, short
 * code V) through the IDataDictionaryTable interface, mostly with fixed values. The owning
 * database is passed to the constructor, joins are registered later through AddJoin, and the
 * column list is created lazily on first access to Fields.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Core;

    public class VcommTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then creates and fills it.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Shared backing store for Joins, ParentJoins and ChildJoins; only AddJoin adds to it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();        
        /// <summary>
        /// Hands out the list itself, so later calls to AddJoin are visible through a reference
        /// obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        internal VcommTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// No null or duplicate check, so a repeated join is listed repeatedly.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }        

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Import Export";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "V";
            }
        }
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Commodities";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "vcomm";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// Returns a read-only view over the same list on every read; for this table it holds 11
        /// columns.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Filters a snapshot of joins where this instance is the child table; the result does not
        /// change when joins are added later.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get {
            return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Same as ParentJoins but matches on ParentTable, so the joins where this table is the
        /// parent end up here.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        /// <summary>
        /// Adds the columns in alphabetical order of column name: four shared columns (dates, id,
        /// state) come first, then the "vc_" columns, all of them strings.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", @"Id", @"Id", FieldDataTypes.AutoInc));
            _fields.Add(new DataDictionaryAssistantField("state", @"State", @"State", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("vc_2ndqty", @"Second Quantity", @"Second Quantity", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vc_commod", @"Commodity Code", @"Commodity Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vc_desc", @"Description", @"Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vc_key1", @"Key 1 Field", @"Key 1 Field", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vc_key2", @"Key 2 Field", @"Key 2 Field", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vc_key3", @"Key 3 Field", @"Key 3 Field", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vc_key4", @"Key 4 Field", @"Key 4 Field", FieldDataTypes.String));
        }
    }
}
