/*
 * Models the dmsarea table, captioned Service Areas, for the data dictionary assistant and reports
 * it as available to both XRL and Reporting Services. The constructor records the owning database,
 * and AddJoin collects joins into one list that is filtered by direction on each read. The six
 * field definitions are built on the first read of Fields and kept from then on.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmsareaTableModel : IDataDictionaryTable
    {
        #region Member Variables
        /// <summary>
        /// Null means the field list has not been built yet; once set, it is never reset.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion

        internal DmsareaTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #region IDataDictionaryTable Implementation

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
            // Returns every join regardless of direction. This includes any join whose parent and
            // child are both other tables, which neither ParentJoins nor ChildJoins would list.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Service Management"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Service Areas"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmsarea"; }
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
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // A new list is built on each read, so repeated calls give equal but separate
            // collections. An empty join list yields an empty collection, never null.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // The order of the Add calls below, code first and state last, is the order Fields
            // returns.
            _fields = new List<IDataDictionaryField>();


            // Code and descript carry the readable captions Code and Description. The remaining
            // four columns are the same ones declared in the dmrsset and dmsamp models.
            _fields.Add( new DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.String));
            _fields.Add( new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add( new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add( new DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.String));
            _fields.Add( new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add( new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));

        }
        #endregion
    }
}
