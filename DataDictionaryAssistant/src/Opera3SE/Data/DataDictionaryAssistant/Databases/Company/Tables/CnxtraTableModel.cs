/*
 * Describes the cnxtra table to the data dictionary in the same shape as the other table model:
 * fixed module and caption strings, a join list filled through AddJoin, and columns built lazily
 * on the first read of Fields. Both availability flags return false, so the table reports itself
 * as unavailable in XRL and in reporting services. ParentJoins and ChildJoins each filter the
 * single join list by whether this instance sits at the child end or the parent end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class CnxtraTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read, then kept for every later read.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal CnxtraTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Joins are appended as given, with no check for duplicates and no check that this table
        /// is at either end.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join )
        {
            _joins.Add( join );
        }
        #region [IDataDictionaryTable] Members

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Hands out the live list, so a caller's collection grows with later AddJoin calls.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        String IDataDictionaryTable.Module { get { return "Landed Costs"; } }
        String IDataDictionaryTable.ModuleShortCode { get { return "~"; } }
        String IDataDictionaryTable.Caption { get { return "Stock Name Extra"; } }
        String IDataDictionaryTable.TableName { get { return "cnxtra"; } }

        Boolean IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        Boolean IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

        #region Fields

        /// <summary>
        /// The first read calls InitialiseFieldList; each read returns a new read-only wrapper over
        /// the same list.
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

        #endregion

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Snapshot of joins whose child end is this instance.
                return _joins.Where(j=>j.ChildTable == this).ToList().AsReadOnly();       
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Snapshot of joins whose parent end is this instance.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        /// <summary>
        /// Adds 11 columns in column-name order: the numbered code, flag, memo and value columns,
        /// then datecreated, datemodified, id and state. None of these columns carries shortlist
        /// values.
        /// </summary>
        private void InitialiseFieldList() {
            _fields = new List<IDataDictionaryField>();
            _fields.Add( new DataDictionaryAssistantField( "cnx_code01", "Lookup Code 01", "Lookup Code 01", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cnx_log01", "Record Flag 01", "Record Flag 01", FieldDataTypes.BIT ));
            _fields.Add( new DataDictionaryAssistantField( "cnx_log02", "Record Flag 02", "Record Flag 02", FieldDataTypes.BIT ));
            _fields.Add( new DataDictionaryAssistantField( "cnx_mem01", "Record Memo 01", "Record Memo 01", FieldDataTypes.MEMO ));
            _fields.Add( new DataDictionaryAssistantField( "cnx_ref", "Stock Reference", "Stock Reference", FieldDataTypes.CHARACTER ));
            _fields.Add( new DataDictionaryAssistantField( "cnx_type", "Record Type", "Record Type", FieldDataTypes.LONG ));
            _fields.Add( new DataDictionaryAssistantField( "cnx_val01", "Record Value 01", "Record Value 01", FieldDataTypes.LONG ));
            _fields.Add( new DataDictionaryAssistantField( "datecreated", "Date created", "Date created", FieldDataTypes.DATE ));
            _fields.Add( new DataDictionaryAssistantField( "datemodified", "Date modified", "Date modified", FieldDataTypes.DATE ));
            _fields.Add( new DataDictionaryAssistantField( "id", "Unique ID", "Unique ID", FieldDataTypes.YOS ));
            _fields.Add( new DataDictionaryAssistantField( "state", "State", "State", FieldDataTypes.BLOB ));
        }
    }
}
