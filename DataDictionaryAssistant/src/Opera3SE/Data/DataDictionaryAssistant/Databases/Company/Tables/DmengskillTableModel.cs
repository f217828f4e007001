/*
 * Supplies the data dictionary entry for the dmengskill table in the Service Management module:
 * constant metadata, seven columns created on demand, and the joins connecting it to other tables.
 * The constructor stores the owning database, and joins are then attached with AddJoin. The parent
 * and child views are filtered from that single list each time they are read, by comparing each
 * join's ends with this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    #endregion Using Directives

    public class DmengskillTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;

        #region IDataDictionaryTable members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the backing list itself, so it reflects every join added through AddJoin,
        /// including those added after the read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Service Management";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "T";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Engineer Skills";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dmengskill";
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

        #endregion IDataDictionaryTable members

        #region IDataDictionaryTable-derived members

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The field list is built once, on the first read; later reads wrap the same list.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Example: a join whose ChildTable is this object and whose ParentTable is another
                // table lands here and not in ChildJoins.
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

        #endregion IDataDictionaryTable-derived members

        #region Constructors

        /// <summary>
        /// Internal, so instances are created only within this assembly; the database argument is
        /// stored as is, with no null check.
        /// </summary>
        internal DmengskillTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion Constructors

        #region Private members

        /// <summary>
        /// Set only by the constructor; the null initialiser is overwritten there.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // Seven entries in name order; the order here is the order callers see through Fields.
            _fields.Add(new DataDictionaryAssistantField("code", "Skill Code", "Skill Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contid", "Contact Id", "Contact Id", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
            // skillrate is the only Decimal column in this table; the others are strings, longs,
            // dates and an integer state.
            _fields.Add(new DataDictionaryAssistantField("skillrate", "Skill Rating", "Skill Rating", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }

        #endregion Private members
    }
}
