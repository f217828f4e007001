/*
 * Describes a Standard join from a PpurchTableModel parent to an HpanalTableModel child, which
 * shares that child type with the pname join. The constructor stores the tables, calls AddJoin on
 * each non-null table, and adds one join field. Everything after construction is a read through
 * IDataDictionaryJoin.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class ppurch_hpanal_PurchaseSupplyCode_PurchaseHistories : IDataDictionaryJoin
    {
        private readonly IDataDictionaryTable _childTable = null;
        private readonly IDataDictionaryTable _parentTable = null;
        private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal ppurch_hpanal_PurchaseSupplyCode_PurchaseHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Null arguments skip registration; a table of the wrong model type throws
            // InvalidCastException from the cast.
            if (_parentTable != null)
                ((PpurchTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((HpanalTableModel)_childTable).AddJoin(this);
            // There is one join field, added after both tables already hold this join.
            _fields.Add(new ppurch_hpanal_PurchaseSupplyCode_PurchaseHistories1());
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
            // Returns the list filled in the constructor, which has a Count of 1.
            get { return _fields; }
        }

        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.Standard; }
        }
    }
}
