/*
 * Represents an inner join from a WgrupTableModel parent to a WgarcTableModel child; everything is
 * fixed in the constructor, which records both tables, passes itself to each non-null table's
 * AddJoin, and adds one join-field object.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wgrup_wgarc_PayrollGroup_PayrollGroupArchives : IDataDictionaryJoin
    {
        /// <summary>
        /// Holds whatever was passed in, null included; the getters return it unchanged.
        /// </summary>
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal wgrup_wgarc_PayrollGroup_PayrollGroupArchives(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if (_parentTable != null)
            {
                ((WgrupTableModel)_parentTable).AddJoin(this);
            }

            // Skipped when the child is null; a child of another table type throws
            // InvalidCastException here after the parent has already been linked.
            if (_childTable != null)
            {
                ((WgarcTableModel)_childTable).AddJoin(this);
            }

            // Single join field, so Fields has a count of one.
            _fields.Add(new wgrup_wgarc_PayrollGroup_PayrollGroupArchives1());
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
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get
            {
                return TableJoinTypes.innerJoin;
            }
        }
    }
}
