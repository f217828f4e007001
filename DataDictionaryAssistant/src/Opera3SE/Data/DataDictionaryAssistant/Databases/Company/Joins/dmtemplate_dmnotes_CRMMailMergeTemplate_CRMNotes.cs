/*
 * Sets up the join from dmtemplate to dmnotes: the constructor stores the parent and child table
 * models, registers this object with each through AddJoin in parent-then-child order, and adds one
 * field pairing. The IDataDictionaryJoin interface, implemented explicitly, is the only way to
 * read back the tables, the pairing and the constant join type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Defines a 1:M join between the [dmtemplate] Table [CRMMailMergeTemplate] and the [dmnotes] Table [CRMNotes] using the 1st Join in the DataDictionaryAssistant/Company Database.
    /// </summary>
    public class dmtemplate_dmnotes_CRMMailMergeTemplate_CRMNotes : IDataDictionaryJoin
    {
        #region Private Members

        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion Private Members
        
        #region Constructors
        /// <summary>
        /// Null arguments are allowed and leave the matching property null.
        /// </summary>
        internal dmtemplate_dmnotes_CRMMailMergeTemplate_CRMNotes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The parent must be a DmtemplateTableModel and the child a DmnotesTableModel; any
            // other type throws InvalidCastException.
            if (_parentTable != null) ((Tables.DmtemplateTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.DmnotesTableModel)_childTable).AddJoin(this);
            // The field pairing is added after both registrations.
            _fields.Add(new JoinFields.dmtemplate_dmnotes_CRMMailMergeTemplate_CRMNotes1());
        }
        #endregion Constructors

        #region Properties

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
        /// Returns the list held in _fields directly.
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
                return TableJoinTypes.InnerJoin;
            }
        }

        #endregion Properties
    }
}
