/*
 * Defines the one-to-many join from an NjobTableModel parent to a CnomlTableModel child over one
 * field pairing. Creating it registers the join with whichever of the two tables is present and
 * builds the single-entry field list. Afterwards the getters return only these stored values and a
 * fixed join type.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{
    public class njob_cnoml_NominalDepartment_StockNominalTransfers : IDataDictionaryJoin
    {
        private IDataDictionaryTable _childTable = null;
        private IDataDictionaryTable _parentTable = null;
        private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

        internal njob_cnoml_NominalDepartment_StockNominalTransfers(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
        {
            _parentTable = linkedParentTable;
            _childTable = linkedChildTable;

            // The cast is direct, so an argument of another table type throws InvalidCastException
            // instead of being skipped the way null is.
            if (_parentTable != null)
                ((NjobTableModel)_parentTable).AddJoin(this);

            if (_childTable != null)
                ((CnomlTableModel)_childTable).AddJoin(this);


            _fields.Add(new njob_cnoml_NominalDepartment_StockNominalTransfers1());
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
            // Callers see the list as IReadOnlyCollection, which offers no way to add or remove
            // entries through that interface.
            get { return _fields; }
        }
        TableJoinTypes IDataDictionaryJoin.JoinType
        {
            get { return TableJoinTypes.OneToMany; }
        }
    }
}
