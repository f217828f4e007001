/*
 * Defines an inner join that links an NjobTableModel parent to an NdetlTableModel child. It
 * registers itself on both tables when it is built and carries one join field, which the explicit
 * IDataDictionaryJoin members expose.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;



using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;



namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins

{
	/// <remarks>

    ///<para>Join for Njob Table Model to Ndetl Table Model.</para>

	///</remarks>	

	public class njob_ndetl_NominalDepartment_NominalPreJournals : IDataDictionaryJoin

	{

		private IDataDictionaryTable _childTable = null;

		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();



		internal njob_ndetl_NominalDepartment_NominalPreJournals(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)

		{

			_parentTable = linkedParentTable;

			_childTable = linkedChildTable;



			if (_parentTable != null)

				((NjobTableModel)_parentTable).AddJoin(this);



			// The cast requires the child to be an NdetlTableModel; any other non-null
			// IDataDictionaryTable throws InvalidCastException here.
			if (_childTable != null)

				((NdetlTableModel)_childTable).AddJoin(this);



			_fields.Add(new njob_ndetl_NominalDepartment_NominalPreJournals1());

		}



		/// <summary>
		/// These are explicit interface members, so the properties are reachable only through an
		/// IDataDictionaryJoin reference and not through the class type.
		/// </summary>
		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }



		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }



		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }



		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

	}

}
