/*
 * Describes one inner join from the dmcont table model to the ihead table model: the internal
 * constructor stores both tables, registers this join with each through AddJoin, then adds the
 * single field pairing. The IDataDictionaryJoin members, implemented explicitly, return these
 * stored values and a fixed join type.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Defines a 1:M join between the [dmcont] Table [CRMContact] and the [ihead] Table [SOPHeaders] using the 1st Join in the DataDictionaryAssistant/Company Database.
    /// </summary>
    public class dmcont_ihead_CRMContact_SOPHeaders : IDataDictionaryJoin
    {
        #region Private Members

        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion Private Members
        
        #region Constructors
        /// <summary>
        /// Either argument may be null; that side stays null and is not registered.
        /// </summary>
        internal dmcont_ihead_CRMContact_SOPHeaders(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // Tables are stored before registration, so ParentTable and ChildTable already hold
            // their values when AddJoin runs; a parent that is not a DmcontTableModel makes the
            // cast throw InvalidCastException.
            if (_parentTable != null) ((Tables.DmcontTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.IheadTableModel)_childTable).AddJoin(this);
            // Added after registration, so Fields is still empty during the AddJoin calls.
            _fields.Add(new JoinFields.dmcont_ihead_CRMContact_SOPHeaders1());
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
