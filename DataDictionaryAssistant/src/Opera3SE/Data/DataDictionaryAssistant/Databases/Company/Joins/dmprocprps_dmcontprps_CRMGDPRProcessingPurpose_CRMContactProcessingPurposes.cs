/*
 * Links the dmprocprps table model as parent to the dmcontprps table model as child: construction
 * records both, asks each to add this join, and attaches one field-join object. Every member is an
 * explicit implementation, so consumers read the tables, the field list and the join type back
 * only through the IDataDictionaryJoin interface.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Defines a 1:M join between the [dmprocprps] Table [CRMGDPRProcessingPurpose] and the [dmcontprps] Table [CRMContactProcessingPurposes] using the 1st Join in the DataDictionaryAssistant/Company Database.
    /// </summary>
    public class dmprocprps_dmcontprps_CRMGDPRProcessingPurpose_CRMContactProcessingPurposes : IDataDictionaryJoin
    {
        #region Private Members

        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        /// <summary>
        /// Fields exposes this list unchanged as an IReadOnlyCollection; after construction it
        /// holds exactly one entry.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        #endregion Private Members
        
        #region Constructors
        internal dmprocprps_dmcontprps_CRMGDPRProcessingPurpose_CRMContactProcessingPurposes(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            // The null checks let a side be omitted; a non-null table of any type other than
            // DmprocprpsTableModel here, or DmcontprpsTableModel below, fails the cast with
            // InvalidCastException.
            if (_parentTable != null) ((Tables.DmprocprpsTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((Tables.DmcontprpsTableModel)_childTable).AddJoin(this);
            _fields.Add(new JoinFields.dmprocprps_dmcontprps_CRMGDPRProcessingPurpose_CRMContactProcessingPurposes1());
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

        /// <summary>
        /// This value is fixed and does not depend on the tables passed in.
        /// </summary>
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
