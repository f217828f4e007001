/*
 * Describes the inner join between a WparmTableModel parent and a WcrbnftTableModel child. The
 * constructor saves the pair, registers itself with each non-null table by AddJoin, and records
 * exactly one join field. The properties then return the tables, the field list and a fixed
 * InnerJoin type.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wparm_wcrbnft_PayrollOption_PayrollCompanyCarBenefits : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Each side is handled separately: a null table skips only its own registration, and a
        /// table of the wrong model type throws at its cast.
        /// </summary>
        internal wparm_wcrbnft_PayrollOption_PayrollCompanyCarBenefits(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((WparmTableModel)_parentTable).AddJoin(this);
             if (_childTable != null)
               ((WcrbnftTableModel)_childTable).AddJoin(this);

             _fields.Add(new wparm_wcrbnft_PayrollOption_PayrollCompanyCarBenefits1());
        }
        #region IDataDictionaryJoin Members

        /// <summary>
        /// Reachable only through an IDataDictionaryJoin reference because the property is
        /// implemented explicitly.
        /// </summary>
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
            get { return TableJoinTypes.InnerJoin; }
        }
        #endregion
    }
}
