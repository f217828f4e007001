/*
 * Models an inner join between a PnameTableModel parent and a DrlineTableModel child, with one
 * join field. Building an instance is the only step needed. The constructor links it into each
 * non-null table through AddJoin and creates the field, and callers then read it through
 * IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
  public class pname_drline_PurchaseAccount_POPRequisitionLines : IDataDictionaryJoin
  {
    #region IDataDictionaryJoin Members

    private IDataDictionaryTable _childTable = null;
    private IDataDictionaryTable _parentTable = null;
    private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

    /// <summary>
    /// With both tables null the object still builds, holding null ends and one field. A table of
    /// the wrong concrete type makes the cast throw InvalidCastException.
    /// </summary>
    internal pname_drline_PurchaseAccount_POPRequisitionLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
    {
		_parentTable = linkedParentTable;
        _childTable = linkedChildTable;
		if (_parentTable != null)
		    ((PnameTableModel)_parentTable).AddJoin(this);
        if (_childTable != null)
		    ((DrlineTableModel)_childTable).AddJoin(this);
		_fields.Add(new pname_drline_PurchaseAccount_POPRequisitionLines1());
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

    /// <summary>
    /// Always Inner.
    /// </summary>
    TableJoinTypes IDataDictionaryJoin.JoinType
    {
      get { return TableJoinTypes.Inner; }
    }


    #endregion


  }



}
