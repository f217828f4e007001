/*
 * Describes one parent-to-child table link in the data dictionary, pairing an NjobTableModel
 * parent with an NtranTableModel child. The constructor stores both tables, registers this object
 * with each non-null table through AddJoin, then records the single join field; callers read the
 * link only through the explicit IDataDictionaryJoin members.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{    
    public class njob_ntran_NominalDepartment_NominalTransactions : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal njob_ntran_NominalDepartment_NominalTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // A null table is kept as null and skipped; a non-null table of another concrete type
            // makes the cast throw InvalidCastException partway through construction.
            if (_parentTable != null)
                ((NjobTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((NtranTableModel)_childTable).AddJoin(this);

            // AddJoin runs before this line, so any read of Fields during registration finds the
            // list still empty.
            _fields.Add(new njob_ntran_NominalDepartment_NominalTransactions1());
        }

        #region IDataDictionaryJoin

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }

        /// <summary>
        /// Every instance reports Base, whatever tables it links.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Base; }
        }
        #endregion IDataDictionaryJoin
    }
}
