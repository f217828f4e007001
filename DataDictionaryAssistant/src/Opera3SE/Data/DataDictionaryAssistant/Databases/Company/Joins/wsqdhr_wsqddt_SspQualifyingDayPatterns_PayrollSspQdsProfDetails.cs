/*
 * Represents the inner join from a WsqdhrTableModel parent to a WsqddtTableModel child. The
 * constructor keeps both tables, lets each non-null table register the join through AddJoin, then
 * adds one join field. The explicit interface properties report those values with a fixed
 * InnerJoin type.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class wsqdhr_wsqddt_SspQualifyingDayPatterns_PayrollSspQdsProfDetails : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        /// <summary>
        /// Because the constructor is internal, instances come only from code in the same assembly,
        /// which must pass tables of the matching model types or null.
        /// </summary>
        internal wsqdhr_wsqddt_SspQualifyingDayPatterns_PayrollSspQdsProfDetails(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
             //Save the tables
             _parentTable = linkedParentTable;
             _childTable = linkedChildTable;

             //Make sure the tables know they are joined to
             if (_parentTable != null)
               ((WsqdhrTableModel)_parentTable).AddJoin(this);
             if (_childTable != null)
               ((WsqddtTableModel)_childTable).AddJoin(this);

             // Runs after AddJoin, so at registration time the list is empty.
             _fields.Add(new wsqdhr_wsqddt_SspQualifyingDayPatterns_PayrollSspQdsProfDetails1());
        }
        #region IDataDictionaryJoin Members

        IDataDictionaryTable IDataDictionaryJoin.ChildTable
        {
            get { return _childTable; }
        }

        IDataDictionaryTable IDataDictionaryJoin.ParentTable
        {
            get { return _parentTable; }
        }

        /// <summary>
        /// The collection holds one entry, the join field added in the constructor.
        /// </summary>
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
