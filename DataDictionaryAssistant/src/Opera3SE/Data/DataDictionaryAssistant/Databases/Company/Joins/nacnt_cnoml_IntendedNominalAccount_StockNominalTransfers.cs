/*
 * Represents an inner join from a NacntTableModel parent to a CnomlTableModel child keyed on two
 * join fields. The constructor stores both tables, hands the join to each non-null table's
 * AddJoin, and appends the fields afterwards; the explicit interface members simply report what
 * was stored and always give InnerJoin as the type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class nacnt_cnoml_IntendedNominalAccount_StockNominalTransfers : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal, so creation is limited to this assembly; both table arguments may be null.
        /// </summary>
        internal nacnt_cnoml_IntendedNominalAccount_StockNominalTransfers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Casting to NacntTableModel throws InvalidCastException for any other non-null table
            // type.
            if (_parentTable != null)
                ((NacntTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CnomlTableModel)_childTable).AddJoin(this);

            _fields.Add(new JoinFields.nacnt_cnoml_IntendedNominalAccount_StockNominalTransfers1());
            _fields.Add(new JoinFields.nacnt_cnoml_IntendedNominalAccount_StockNominalTransfers2());
        }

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

        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                // Returned as the same list instance, with the two fields in insertion order.
                return _fields;
            }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.InnerJoin;
            }
        }
    }
}
