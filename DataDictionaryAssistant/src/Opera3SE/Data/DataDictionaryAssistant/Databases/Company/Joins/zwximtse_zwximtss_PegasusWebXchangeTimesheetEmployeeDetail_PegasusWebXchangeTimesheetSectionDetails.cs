/*
 * Describes the outer join from ZwximtseTableModel to ZwximtssTableModel, which shares its parent
 * type with the zwximtse_zwximtsh join. The constructor records both tables and calls AddJoin on
 * each one that is not null, parent first. It then adds one join-field object, and the explicit
 * interface getters return those stored values unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{

    public class zwximtse_zwximtss_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetSectionDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        /// <summary>
        /// Internal, so only this assembly creates the join. A child that is not a
        /// ZwximtssTableModel throws InvalidCastException after the parent has already been given
        /// this join.
        /// </summary>
        internal zwximtse_zwximtss_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetSectionDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            if(_parentTable != null)
            {
                ((ZwximtseTableModel)_parentTable).AddJoin(this);
            }
            if (_childTable != null)
            {
                ((ZwximtssTableModel)_childTable).AddJoin(this);
            }
            _fields.Add(new zwximtse_zwximtss_PegasusWebXchangeTimesheetEmployeeDetail_PegasusWebXchangeTimesheetSectionDetails1());
        }

        #region IDataDictionaryJoin
        /// <summary>
        /// Reachable only through an IDataDictionaryJoin reference, because it is an explicit
        /// interface implementation.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get
            {
                return _childTable;
            }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get
            {
                return _parentTable;
            }
        }
        /// <summary>
        /// No copy is made, so the reader sees the list the constructor filled.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.Outer;
            }
        }
        #endregion
    }
}
