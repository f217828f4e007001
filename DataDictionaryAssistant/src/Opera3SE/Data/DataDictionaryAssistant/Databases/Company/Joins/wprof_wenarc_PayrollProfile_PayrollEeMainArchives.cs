/*
 * Represents an inner join with a WprofTableModel parent and a WenarcTableModel child. All state
 * is set once in the constructor: both tables are stored, each non-null table gets this join
 * through AddJoin, and one join-field object is added for Fields to return.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wprof_wenarc_PayrollProfile_PayrollEeMainArchives : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal; each argument may be null, but a non-null one of the wrong table model type
        /// throws InvalidCastException at its cast.
        /// </summary>
        internal wprof_wenarc_PayrollProfile_PayrollEeMainArchives(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
            {
                ((WprofTableModel)_parentTable).AddJoin(this);
            }

            if (_childTable != null)
            {
                ((WenarcTableModel)_childTable).AddJoin(this);
            }

            // Runs last, so the tables receive this join before it has any fields.
            _fields.Add(new wprof_wenarc_PayrollProfile_PayrollEeMainArchives1());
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
        /// Fixed at innerJoin whatever tables were supplied.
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
