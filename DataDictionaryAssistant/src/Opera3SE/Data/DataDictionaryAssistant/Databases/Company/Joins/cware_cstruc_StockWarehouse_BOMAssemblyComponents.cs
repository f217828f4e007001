/*
 * Describes an inner join from CwareTableModel to CstrucTableModel on AcWhCode to AssemblyCode.
 * The internal constructor saves both tables, adds the join to each non-null model and then
 * records the single pair. The IDataDictionaryJoin members expose these values unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{	
	public class cware_cstruc_StockWarehouse_BOMAssemblyComponents : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal cware_cstruc_StockWarehouse_BOMAssemblyComponents(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// Each table is cast to its concrete model type, so a table of the wrong kind throws
			// and a null table is not registered.
			if (_parentTable != null)
				((CwareTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((CstrucTableModel)_childTable).AddJoin(this);

			// The pair is added after registration, so the tables see an empty Fields list when
			// AddJoin is called.
			_fields.Add(new cware_cstruc_StockWarehouse_BOMAssemblyComponents1());
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.Inner;
	}
}
