/*
 * Models an inner join from DmcontTableModel to DmsprojTableModel on iContactID to
 * dmcont_iDMContactID. The internal constructor stores the tables, registers the join with each
 * non-null model and then adds the single pair. The IDataDictionaryJoin members report these
 * stored values.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{	
	public class dmcont_dmsproj_CRMContact_CRMSalesProjects : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal dmcont_dmsproj_CRMContact_CRMSalesProjects(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// A table of any other type makes the cast throw InvalidCastException, while a null
			// table skips its AddJoin call.
			if (_parentTable != null)
				((DmcontTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((DmsprojTableModel)_childTable).AddJoin(this);

			// Fields is filled only after both tables have registered this join, so it is empty at
			// registration time.
			_fields.Add(new dmcont_dmsproj_CRMContact_CRMSalesProjects1());
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.Inner;
	}
}
