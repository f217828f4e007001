/*
 * Describes an inner join from a ZxchgTableModel parent to a DmheadTableModel child over one join
 * field. The constructor assigns both ends, passes the join to AddJoin on every non-null end, and
 * then adds the field. The explicit interface getters then expose the ends, the one-item field
 * list and the Inner join type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
  public class zxchg_dmhead_Currency_POPModelOrderHeaders : IDataDictionaryJoin
  {
    #region IDataDictionaryJoin Members

    private IDataDictionaryTable _childTable = null;
    private IDataDictionaryTable _parentTable = null;
    private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

    /// <summary>
    /// Internal, so only this assembly creates it. The casts throw InvalidCastException if a
    /// non-null table is not the expected model type.
    /// </summary>
    internal zxchg_dmhead_Currency_POPModelOrderHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
    {
		_parentTable = linkedParentTable;
        _childTable = linkedChildTable;
		if (_parentTable != null)
		    ((ZxchgTableModel)_parentTable).AddJoin(this);
        if (_childTable != null)
		    ((DmheadTableModel)_childTable).AddJoin(this);
		_fields.Add(new zxchg_dmhead_Currency_POPModelOrderHeaders1());
    }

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

    TableJoinTypes IDataDictionaryJoin.JoinType
    {
      get { return TableJoinTypes.Inner; }
    }


    #endregion


  }



}
