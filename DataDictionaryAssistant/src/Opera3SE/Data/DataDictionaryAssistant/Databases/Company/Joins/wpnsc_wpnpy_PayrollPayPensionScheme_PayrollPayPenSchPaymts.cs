/*
 * Represents an inner join from a WpnscTableModel parent to a WpnpyTableModel child: the
 * constructor stores both tables, calls AddJoin on each non-null one with this join, and adds a
 * single join-field object, which the read-only interface properties then expose.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wpnsc_wpnpy_PayrollPayPensionScheme_PayrollPayPenSchPaymts : IDataDictionaryJoin
    {
        /// <summary>
        /// Null when null was passed.
        /// </summary>
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Parent is linked first, then child; a null argument is stored as null and its table gets
        /// no AddJoin call.
        /// </summary>
        internal wpnsc_wpnpy_PayrollPayPensionScheme_PayrollPayPenSchPaymts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
            {
                ((WpnscTableModel)_parentTable).AddJoin(this);
            }

            if (_childTable != null)
            {
                ((WpnpyTableModel)_childTable).AddJoin(this);
            }

            // Added after both tables are linked; with one entry, Fields has count one.
            _fields.Add(new wpnsc_wpnpy_PayrollPayPensionScheme_PayrollPayPenSchPaymts1());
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
                return _fields;
            }
        }
        /// <summary>
        /// Constant innerJoin for every instance, independent of the tables.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.innerJoin;
            }
        }
    }
}
