/*
 * Describes the join from a CtakeprTableModel parent to a CfactTableModel child on one join field,
 * reported as a full join. All state is fixed in the constructor and exposed only through the
 * explicit interface properties.
 */
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    /// <summary>
    /// Data Dictionary Company database Join
    /// </summary>
    public class ctakepr_cfact_StocktakeProfile_StockProfiles : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;

        /// <summary>
        /// Initialised inline so the list exists before the constructor body adds to it.
        /// </summary>
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal ctakepr_cfact_StocktakeProfile_StockProfiles(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // Each cast targets the concrete model type, so a mismatched table throws
            // InvalidCastException. A null table is kept but left unregistered.
            if (_parentTable != null) ((CtakeprTableModel)_parentTable).AddJoin(this);
            if (_childTable != null) ((CfactTableModel)_childTable).AddJoin(this);

            _fields.Add(new ctakepr_cfact_StocktakeProfile_StockProfiles1());
        }

        IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }
        IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }
        IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }
        /// <summary>
        /// This is a constant: the tables passed in do not affect the join type.
        /// </summary>
        TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.FullJoin; } }
    }
}
