/*
 * Describes the optional-parent join from the vcntry table to the itran table. Building it saves
 * both table references, registers the join via AddJoin on whichever table models are non-null,
 * and then records one join field. The explicit interface members read back these values.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    #region Table Join definition for vcntry <= itran - ( OriginCountry <= SOPTransactions )
    public class vcntry_itran_OriginCountry_SOPTransactions : IDataDictionaryJoin
    {
        IDataDictionaryTable _childTable = null;
        IDataDictionaryTable _parentTable = null;
        List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Internal constructor; a null table is skipped for registration, while a non-null parent
        /// other than VcntryTableModel or child other than ItranTableModel fails its cast with
        /// InvalidCastException.
        /// </summary>
        internal vcntry_itran_OriginCountry_SOPTransactions(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;
            
            if (_parentTable != null)
                ((VcntryTableModel)_parentTable).AddJoin(this);
            if (_childTable != null)
                ((ItranTableModel)_childTable).AddJoin(this);
            
            // Comes after the AddJoin calls, so Fields is still empty while they execute.
            _fields.Add(new vcntry_itran_OriginCountry_SOPTransactions1());
            
        }
        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields
        {
            get { return _fields; }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.OptionalParent; }
        }

    }
    #endregion

}
