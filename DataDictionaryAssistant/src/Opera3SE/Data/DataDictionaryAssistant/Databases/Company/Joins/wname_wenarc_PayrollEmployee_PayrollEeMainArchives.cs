/*
 * Represents an inner join with a WnameTableModel parent and a WenarcTableModel child. The
 * constructor saves both tables, calls AddJoin on each that is non-null, and adds one join-field
 * object; the explicit interface getters return those values unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wname_wenarc_PayrollEmployee_PayrollEeMainArchives : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Filled only in the constructor, after the tables are linked.
        /// </summary>
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal, so only the same assembly constructs it; arguments may be null, which skips
        /// linking for that side.
        /// </summary>
        internal wname_wenarc_PayrollEmployee_PayrollEeMainArchives(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The cast requires a WnameTableModel; any other non-null table throws
            // InvalidCastException and stops construction.
            if (_parentTable != null)
            {
                ((WnameTableModel)_parentTable).AddJoin(this);
            }

            if (_childTable != null)
            {
                ((WenarcTableModel)_childTable).AddJoin(this);
            }

            _fields.Add(new wname_wenarc_PayrollEmployee_PayrollEeMainArchives1());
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
        /// <summary>
        /// Returns the list itself, holding one field.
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
                return TableJoinTypes.innerJoin;
            }
        }
    }
}
