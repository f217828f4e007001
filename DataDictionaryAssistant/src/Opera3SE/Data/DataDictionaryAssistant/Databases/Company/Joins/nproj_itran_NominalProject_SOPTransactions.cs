using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Join from the nproj table model to the itran table model, matched on a single field.
    /// </summary>
    public class nproj_itran_NominalProject_SOPTransactions : IDataDictionaryJoin
    {
        #region Private Members
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();
        #endregion

        #region Construction
        /// <summary>
        /// Either table may be null; a null side is kept and skipped when registering, so that side
        /// reads as null through the interface afterwards.
        /// </summary>
        internal nproj_itran_NominalProject_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            // The fields are set before AddJoin so each table model is handed a join whose parent
            // and child are already in place.
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Add join to parent
            if (_parentTable != null)
                ((NprojTableModel)_parentTable).AddJoin(this);

            // Add join to child
            if (_childTable != null)
                ((ItranTableModel)_childTable).AddJoin(this);

            // Add fields in the order they appear for the relationship

            _fields.Add(new nproj_itran_NominalProject_SOPTransactions1());

        }
        #endregion

        #region Public Members

        /// <summary>
        /// Child/dependant table in a parent-child relationship. 
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        /// <summary>
        /// Parent table in a parent-child relationship.
        /// </summary>
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        /// <summary>
        /// Fields participating in the relationship.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            // Returns the list itself as read-only through the interface; it holds exactly one
            // field here.
            get { return _fields; }
        }


        /// <summary>
        /// Type of join between tables, used to support the join(s) defined in a view
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            // Always inner, so rows without a match on both sides drop out of any view built on
            // this join.
            get { return TableJoinTypes.Inner; }
        }

        #endregion

    }
}
