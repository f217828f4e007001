/*
 * Describes the dmengarea table to the data dictionary: fixed metadata for the Service Management
 * module, six columns built on first use, and the joins that link it to other tables. The owning
 * database is passed in at construction, and code in the same assembly then registers joins
 * through AddJoin. ParentJoins and ChildJoins split that one shared list by which end of each join
 * is this instance.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    #endregion Using Directives

    public class DmengareaTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; after that, every read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        #region IDataDictionaryTable members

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
                return "Engineer Service Are";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dmengarea";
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
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins where this table is the child end, found by reference comparison. The list is
        /// rebuilt on every read, so a result taken before a later AddJoin call will not include
        /// that join.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // A join whose ParentTable and ChildTable are both this instance appears here and
                // in ParentJoins alike.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion IDataDictionaryTable-derived members

        #region Constructors

        internal DmengareaTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion Constructors

        #region Private members

        private IDataDictionaryDatabase _database = null;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Appends without checking for duplicates, so adding the same join twice makes it appear
        /// twice in Joins and in the derived lists.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // Columns are added in name order, and Fields exposes them in this order; each call
            // passes the column name, two labels and the data type.
            _fields.Add(new DataDictionaryAssistantField("code", "Area Code", "Area Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contid", "Contact Id", "Contact Id", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }

        #endregion Private members
    }
}
