/*
 * Describes how a DmgroupTableModel parent joins a DmcontgrpTableModel child: a left outer join
 * using one join field. The internal constructor stores the two tables, registers the join with
 * each table present, and builds the one-entry field list. After that, the explicit
 * IDataDictionaryJoin properties return that state unchanged.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class dmgroup_dmcontgrp_CRMGroup_CRMContactGroupLinks : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal dmgroup_dmcontgrp_CRMGroup_CRMContactGroupLinks(
            IDataDictionaryTable linkedParentTable,
            IDataDictionaryTable linkedChildTable)
        {
            // Assigned before registration, so the join is fully linked to its tables when AddJoin
            // receives it.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            if(_parentTable != null) ((DmgroupTableModel)_parentTable).AddJoin(this);
            if(_childTable != null) ((DmcontgrpTableModel)_childTable).AddJoin(this);
            // Added once per instance, after both AddJoin calls, so Fields reports a Count of zero
            // during registration and one afterwards.
            _fields.Add(new dmgroup_dmcontgrp_CRMGroup_CRMContactGroupLinks1());
        }

        #region IDataDictionaryJoin Interface Implementation

        /// <summary>
        /// Reachable only through an IDataDictionaryJoin reference because the member is
        /// implemented explicitly.
        /// </summary>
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
                return TableJoinTypes.LeftOuterJoin;
            }
        }

        #endregion IDataDictionaryJoin Interface Implementation
    }
}
