/*
 * Describes the htrain table of the Personnel module to the data dictionary: its table name,
 * caption, module codes, availability flags, parent database, joins and column list. The owning
 * database passes itself to the internal constructor, and joins are attached afterwards through
 * AddJoin. Joins, ParentJoins and ChildJoins all read that single join list, and the column list
 * is built on the first read of Fields and reused after that.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HtrainTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
        /// reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal HtrainTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// ParentJoins and ChildJoins sort joins by comparing each join's ChildTable and
        /// ParentTable with this instance, so a join that names neither side appears only in Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Returns the list itself, so joins added later through AddJoin also show up in a
                // collection that was handed out earlier.
                return _joins;
            }
        }

        string IDataDictionaryTable.Module => "Personnel";
        string IDataDictionaryTable.ModuleShortCode => "H";

        string IDataDictionaryTable.Caption => "Training";

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the list rather than copying it, so callers cannot add or
                // remove fields through the result.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // ToList takes a snapshot, so unlike Joins this result does not grow when AddJoin
                // is called later.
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

        string IDataDictionaryTable.TableName => "htrain";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, and each entry gives a
            // column name, two identical descriptive strings and a FieldDataTypes value.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("ht_code", "Training Code", "Training Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ht_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("ht_memo", "Training Memo", "Training Memo", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.LongInteger));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Double));
        }
    }
}
