/*
 * Represents an inner join from a PnameTableModel parent to a DmlineTableModel child, carrying one
 * join field. All setup happens in the constructor: it stores the two tables, registers the join
 * with each non-null one, and then fills the field list. The getters return that state unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
  public class pname_dmline_PurchaseAccount_POPModelOrderLines : IDataDictionaryJoin
  {
    #region IDataDictionaryJoin Members

    private IDataDictionaryTable _childTable = null;
    private IDataDictionaryTable _parentTable = null;
    private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

    internal pname_dmline_PurchaseAccount_POPModelOrderLines(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
    {
		_parentTable = linkedParentTable;
        _childTable = linkedChildTable;
		// Order matters to AddJoin: at this point Fields is still empty, because the join field is
		// added only after both registrations.
		if (_parentTable != null)
		    ((PnameTableModel)_parentTable).AddJoin(this);
        if (_childTable != null)
		    ((DmlineTableModel)_childTable).AddJoin(this);
		_fields.Add(new pname_dmline_PurchaseAccount_POPModelOrderLines1());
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
    /// Inner for every instance.
    /// </summary>
    TableJoinTypes IDataDictionaryJoin.JoinType
    {
      get { return TableJoinTypes.Inner; }
    }


    #endregion


  }



}
