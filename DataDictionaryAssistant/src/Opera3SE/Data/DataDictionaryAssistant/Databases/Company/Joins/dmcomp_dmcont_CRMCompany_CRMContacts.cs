/*
 * Models an inner join from DmcompTableModel to DmcontTableModel on the single pair defined in
 * dmcomp_dmcont_CRMCompany_CRMContacts1. The constructor registers the join with each non-null
 * table, then fills Fields. The explicit interface members return the stored parent, child, pairs
 * and Inner.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins
{	
	public class dmcomp_dmcont_CRMCompany_CRMContacts : IDataDictionaryJoin
	{
		private IDataDictionaryTable _childTable = null;
		private IDataDictionaryTable _parentTable = null;
		private readonly List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();

		internal dmcomp_dmcont_CRMCompany_CRMContacts(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)
		{
			_parentTable = linkedParentTable;
			_childTable = linkedChildTable;

			// The casts to DmcompTableModel and DmcontTableModel throw for any other table type; a
			// null argument simply skips that side.
			if (_parentTable != null)
				((DmcompTableModel)_parentTable).AddJoin(this);
			if (_childTable != null)
				((DmcontTableModel)_childTable).AddJoin(this);

			// This is added after both AddJoin calls, so Fields is empty while the tables register
			// the join.
			_fields.Add(new dmcomp_dmcont_CRMCompany_CRMContacts1());
		}
		
		IDataDictionaryTable IDataDictionaryJoin.ChildTable => _childTable;
		IDataDictionaryTable IDataDictionaryJoin.ParentTable => _parentTable;
		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields => _fields;
		TableJoinTypes IDataDictionaryJoin.JoinType => TableJoinTypes.Inner;
	}
}
