/*
 * Inner join from an NprojTableModel parent to an NhistTableModel child. Its constructor wires the
 * join into both tables through AddJoin, skipping any null table, and records one join field. The
 * explicit interface properties then report those tables, that field and a fixed Inner join type.
 */
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;



using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields;



namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Joins

{
	/// <remarks>

    ///<para>Join for Nproj Table Model to Nhist Table Model.</para>

	///</remarks>	

	public class nproj_nhist_NominalProject_NominalHistories : IDataDictionaryJoin

	{

		private IDataDictionaryTable _childTable = null;

		private IDataDictionaryTable _parentTable = null;

		private List<IDataDictionaryJoinField> _fields = new List<IDataDictionaryJoinField>();



		/// <summary>
		/// Both tables are assigned before AddJoin is called, so this join already returns the full
		/// parent and child pair by the time either AddJoin call receives it.
		/// </summary>
		internal nproj_nhist_NominalProject_NominalHistories(IDataDictionaryTable linkedParentTable, IDataDictionaryTable linkedChildTable)

		{

			_parentTable = linkedParentTable;

			_childTable = linkedChildTable;



			if (_parentTable != null)

				((NprojTableModel)_parentTable).AddJoin(this);



			if (_childTable != null)

				((NhistTableModel)_childTable).AddJoin(this);



			_fields.Add(new nproj_nhist_NominalProject_NominalHistories1());

		}



		IDataDictionaryTable IDataDictionaryJoin.ChildTable { get { return _childTable; } }



		IDataDictionaryTable IDataDictionaryJoin.ParentTable { get { return _parentTable; } }



		IReadOnlyCollection<IDataDictionaryJoinField> IDataDictionaryJoin.Fields { get { return _fields; } }



		TableJoinTypes IDataDictionaryJoin.JoinType { get { return TableJoinTypes.Inner; } }

	}

}
