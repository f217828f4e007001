/*
 * Defines an inner join whose parent is a DmheadTableModel and whose child is a DmlineTableModel,
 * with one join field. The constructor is the only place state is set. It stores the tables first,
 * then calls AddJoin on each non-null table, then adds the field, so the tables see the join
 * before its field exists.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
  public class dmhead_dmline_Model_POPModelOrderLines : IDataDictionaryJoin
  {
    #region IDataDictionaryJoin Members

    private IDataDictionaryTable _childTable = null;
    private IDataDictionaryTable _parentTable = null;
    private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

    /// <summary>
    /// Internal, so only code in this assembly can build the join.
    /// </summary>
    internal dmhead_dmline_Model_POPModelOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
    {
		_parentTable = linkedParentTable;
        _childTable = linkedChildTable;
		if (_parentTable != null)
		    ((DmheadTableModel)_parentTable).AddJoin(this);
        if (_childTable != null)
		    ((DmlineTableModel)_childTable).AddJoin(this);
		_fields.Add(new dmhead_dmline_Model_POPModelOrderLines1());
    }

    IDataDictionaryTable IDataDictionaryJoin.ChildTable
    {
      get { return _childTable; }
    }

    IDataDictionaryTable IDataDictionaryJoin.ParentTable
    {
      get { return _parentTable; }
    }

    /// <summary>
    /// Returns the underlying list, which holds exactly one entry once the constructor has
    /// finished.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
    {
      get { return _fields; }
    }

    /// <summary>
    /// Every instance reports Inner.
    /// </summary>
    TableJoinTypes IDataDictionaryJoin.JoinType
    {
      get { return TableJoinTypes.Inner; }
    }


    #endregion


  }



}
