/*
 * Represents an inner join whose parent is a WenarcTableModel and whose child is a
 * WeiarcTableModel. The constructor stores both, calls AddJoin on each non-null table in
 * parent-then-child order, then fills a two-entry field list; the explicit IDataDictionaryJoin
 * properties only return that state.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wenarc_weiarc_PayrollEeMainArchive_PayrollEeNiArchives : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal; a non-null argument that is not the expected table model makes its cast throw
        /// InvalidCastException.
        /// </summary>
        internal wenarc_weiarc_PayrollEeMainArchive_PayrollEeNiArchives(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
            {
                ((WenarcTableModel)_parentTable).AddJoin(this);
            }

            if (_childTable != null)
            {
                ((WeiarcTableModel)_childTable).AddJoin(this);
            }

            // Appended after the AddJoin calls, so a table handed this join sees an empty Fields
            // at that moment.
            _fields.Add(new wenarc_weiarc_PayrollEeMainArchive_PayrollEeNiArchives1());
            _fields.Add(new wenarc_weiarc_PayrollEeMainArchive_PayrollEeNiArchives2());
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
        /// Returns the list itself, not a copy.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get
            {
                return _fields;
            }
        }
        /// <summary>
        /// A constant, identical for every instance.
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
