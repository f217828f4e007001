/*
 * Represents an inner join from a CnameTableModel parent to a CstrucTableModel child, built wholly
 * in the constructor, which stores the two tables, hands itself to each non-null one through
 * AddJoin and adds a single join-field object.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class cname_cstruc_Assembly_BOMAssembly : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Only callable inside the assembly; a non-null table that is not the cast-to model type
        /// throws InvalidCastException before any field is added.
        /// </summary>
        internal cname_cstruc_Assembly_BOMAssembly(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
            {
                ((CnameTableModel)_parentTable).AddJoin(this);
            }

            if (_childTable != null)
            {
                ((CstrucTableModel)_childTable).AddJoin(this);
            }

            // The only field, so Fields always holds exactly one entry; it is added after the
            // tables already hold this join.
            _fields.Add(new cname_cstruc_Assembly_BOMAssembly1());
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
        /// Hands out the same list instance under a read-only interface type rather than a copy.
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
